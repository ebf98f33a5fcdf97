/*
 * Monster bullet that grows in over 0.5 s. After shootTime, the bullet child slides left at 70
 * units per second while the image shrinks away, and the object is destroyed after overTime. Any
 * Part the bullet touches is passed to onHit.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
public class MonsterSkill_110041_Bullet : MonoBehaviour {
  public Skill_1004_Bullet_Event onHit { get; set; } = new Skill_1004_Bullet_Event();
  public SpriteRenderer image;
  public GameProp bullet;
  public float shootTime;
  public float overTime;
  bool isShoot;//是否已经发射
  bool isShootOver;//是否死亡
  void Start() {
    isShoot = false;
    isShootOver = false;
    // Overwrites any value set in the inspector, so the shot always comes at 1.5 s. overTime is
    // not overwritten.
    shootTime = 1.5f;
    transform.DOScale(Vector3.one, 0.5f);
    Invoke("Shoot", shootTime);
    Invoke("Over", overTime);
    bullet.onTriggerEnter.AddListener((v, v1) => {
      Part player = v1.GetComponent<Part>();
      if (player != null) {
        onHit.Invoke(player);
      }
    });
  }

  void Shoot() {
    isShoot = true;
    isShootOver = true;
  }

  void Over() {
    Destroy(gameObject);
  }

  void Update() {
    if (isShoot) {
      bullet.transform.Translate(Vector3.left * Time.deltaTime * 70);
      if (isShootOver) {
        image.transform.DOScale(Vector3.zero, 0.5f);
        isShootOver = false;
      }
    }
  }

  public class Skill_1004_Bullet_Event : UnityEvent<Part> { }
}
