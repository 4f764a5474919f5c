/*
 * Returns its object to the pool recoveryTime seconds after each enable; OnEnable restarts the
 * timer on reuse.
 */
using UnityEngine;

public class _02_Sakura : MonoBehaviour {
    public float recoveryTime;
    private float _timer;

    private void OnEnable() {
        _timer = Time.time;
    }
    void Update() {
        if (Time.time > _timer + recoveryTime) {
            GameObject.Find("GameControl").GetComponent<_01_ClickSakura>().Recovery(gameObject);
            print("回收");
        }
    }
}
