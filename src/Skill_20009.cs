/*
 * Every 2-second cycle the skill calls Use, and UseHandle looks for monsters within Radius of the
 * role (1, 1.5 or 3 by level) and attaches a nested effect component to each one. That component
 * shrinks the monster to nothing over 0.5 seconds, moves it with the scene controller's
 * RandomBottom while it is invisible, grows it back over 0.5 seconds, then removes itself.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_20009 : BallSkill {
    public static string Name {
        get {
            return "投掷";
        }
    }

    public override string valueTips {
        get {
            return "离小鸡" + S(K("Radius").value) + "范围内怪物，自动被投掷到屏幕底部，造成" + S(K("AttackRate").value.P()) + "伤害，冷却" + S(K(K_Cooldown).value) + "秒";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    public override int maxLevel {
        get {
            return 3;
        }
    }

    protected override void PropertyHandle() {
        K("Radius").baseValueLevelList.Adds(1, 1.5f, 3f);
        K("AttackRate").baseValue = 1f;
        cycleTime = 2f;
        isCycleLoop = true;
        K(K_Cooldown).baseValueLevelList.Adds(30, 25, 20);
    }

    protected override void CycleLoop() {
        Use();
    }

    protected override void UseHandle() {
        // The mask is the single bit for the Monster layer, so only colliders on that layer are
        // returned.
        Collider2D[] cols = Physics2D.OverlapCircleAll(role.transform.position, K("Radius").value, 1 << LayerMask.NameToLayer("Monster"));

        foreach (var col in cols) {
            var body = col.GetComponent<Body>();
            // The existing-component check keeps a monster that is already being thrown from
            // getting a second tween. Irresistible roles and bodies that fail IsAttackLayer are
            // skipped.
            if (body && body.role.gameObject.GetComponent<Skill_20009_Effect>() == null && IsAttackLayer(body.gameObject) && !body.role.irresistible) {
                body.role.gameObject.AddComponent<Skill_20009_Effect>();
            }
        }
    }

    private class Skill_20009_Effect : MonoBehaviour {
        private Vector3 temp;

        private void Start() {
            temp = transform.localScale;

            transform.DOScale(Vector3.zero, 0.5f).OnComplete(() => {
                transform.DOScale(temp, 0.5f).OnComplete(() => {
                    // Only the component is destroyed, not the monster, so the same monster can be
                    // thrown again on a later cycle.
                    Destroy(this);
                });
                // The move runs right after the grow tween starts, while the scale is still zero,
                // so the jump is not visible.
                MonoSingleton<MissionManager>.Instance.currentScene.sceneController.RandomBottom(transform);
            });
        }
    }
}
