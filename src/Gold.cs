/*
 * Animates a coin. StartGold tweens it to the point v over 0.8 to 1 s, after which Fly aims it at
 * the battle UI progressBox. It then travels along a Bezier curve with a random control point, or
 * in a straight line, and Update returns it to the pool on arrival.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Gold : ObjectProp {
  /// <summary>
  /// 顶点
  /// </summary>
  Vector3 vv;
  /// <summary>
  /// 是否贝塞尔曲线
  /// </summary>
  bool isBezier;
  /// <summary>
  /// 起始点
  /// </summary>
  Vector3 sv;
  /// <summary>
  /// 贝塞尔曲线顶点
  /// </summary>
  Vector3 bv;
  /// <summary>
  /// 终点
  /// </summary>
  Vector3 ev;
  /// <summary>
  /// 运动时间
  /// </summary>
  float tt;
  bool fly;
  public void StartGold(Vector3 v, bool b) {
    isBezier = b;
    vv = v;
    InvokeFly();
  }

  void InvokeFly() {
    float time = UnityEngine.Random.Range(0.8f, 1f);
    transform.GetComponent<RectTransform>().DOLocalMove(vv, time).SetEase(Ease.Linear);
    fly = false;
    Invoke("Fly", time);
  }

  void Fly() {
    bv = new Vector3(
       UnityEngine.Random.Range(SceneManager.Instance.sceneRect.xMin, SceneManager.Instance.sceneRect.xMax) / 10f,
       UnityEngine.Random.Range(SceneManager.Instance.sceneRect.yMin, SceneManager.Instance.sceneRect.yMax) / 10f,
       90
    );
    sv = transform.position;
    fly = true;
  }

  void Dead() {
    DestroyToPools(gameObject);
  }

  void Update() {
    if (fly) {
      // tt grows per frame, not per second, so the curve takes about 67 frames (1 / 0.015) to
      // reach the target.
      tt += 0.015f;
      if (isBezier) {
        transform.position = LanlaVan.Utils.Bezier.BezierCurve(sv, bv, UIManager.Instance.battleUIPanel.progressBox.transform.position, tt);
      } else {
        transform.LookAt(UIManager.Instance.battleUIPanel.progressBox.transform.position);
        transform.Translate(Vector3.forward * 90f * Time.deltaTime);
      }
      float _distance = Vector3.Distance(transform.position, UIManager.Instance.battleUIPanel.progressBox.transform.position);
      // The flags are reset after DestroyToPools, so a pooled coin that is reused later does not
      // resume an old flight.
      if (_distance <= 1f) {
        Dead();
        tt = 0;
        fly = false;
      }
    }
  }
}
