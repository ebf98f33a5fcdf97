/*
 * Instantiates projectiles from a prefab url and tags each with its url and owning role. Balls go
 * under the current scene's ballBox and are positioned through AddBall, while bullets go under
 * bulletBox with their anchored position set directly.
 */
using UnityEngine;

public class ProjectileFactory
{
    public static Ball CreateBall(string url, Role role, Vector3 point)
    {
        // A null or empty url falls back to BallType.BALL, and that fallback is the url stored on
        // the ball.
        if (string.IsNullOrEmpty(url))
            url = BallType.BALL;
        // With no current scene the ball gets no parent and skips AddBall below, so it is never
        // moved to point.
        Ball componentInChildren = ObjectProp.Instantiate(url, Vector2.zero, Quaternion.identity, !MonoSingleton<MissionManager>.Instance.currentScene ? null : MonoSingleton<MissionManager>.Instance.currentScene.ballBox, "Ball").GetComponentInChildren<Ball>();
        componentInChildren.url = url;
        componentInChildren.role = role;
        if (MonoSingleton<MissionManager>.Instance.currentScene)
            MonoSingleton<MissionManager>.Instance.currentScene.AddBall(componentInChildren, point);
        return componentInChildren;
    }

    public static BaseBall CreateBullet(string url, Role role, Vector3 point)
    {
        // Requires a current scene, since bulletBox is read from it without a check.
        BaseBall componentInChildren = ObjectProp.Instantiate(url, Vector2.zero, Quaternion.identity, MonoSingleton<MissionManager>.Instance.currentScene.bulletBox, "Bullet").GetComponentInChildren<BaseBall>();
        // Only x and y of point are used; z is forced to 0.
        componentInChildren.rectTransform.anchoredPosition3D = new Vector3(point.x, point.y, 0.0f);
        componentInChildren.url = url;
        componentInChildren.role = role;
        return componentInChildren;
    }
}
