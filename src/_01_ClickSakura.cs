/*
 * Pools sakura effect objects: Awake creates initailsize inactive copies, each left click reuses
 * one at the pointer, and Recovery, called by _02_Sakura, deactivates an object and returns it to
 * the queue.
 */
using UnityEngine;
using System.Collections.Generic;

public class _01_ClickSakura : MonoBehaviour {
    // 櫻花物件
    public GameObject Sakura;
    // 初始生成實體櫻花數目
    public int initailsize = 3;
    // 物件池
    private Queue<GameObject> _pool = new Queue<GameObject>();

    private void Awake() {
        for (int i = 0; i < initailsize; i++) {
            GameObject ob = Instantiate(Sakura);
            _pool.Enqueue(ob);
            ob.SetActive(false);
        }
    }
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            Vector2 worldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            ReUse(new Vector3(worldPosition.x, worldPosition.y, 0f));
        }
    }
    /// <summary>
    /// 重複利用
    /// </summary>
    /// <param name="position"></param>
    public void ReUse(Vector3 position) {
        if (_pool.Count > 0) {
            GameObject ob = _pool.Dequeue();
            ob.transform.position = position;
            ob.SetActive(true);
        } else {
            // With the pool empty, a new copy is made instead; it joins the pool once it is
            // recovered.
            GameObject ob = Instantiate(Sakura);
            ob.transform.position = position;
        }
    }
    public void Recovery(GameObject recovery) {
        _pool.Enqueue(recovery);
        recovery.SetActive(false);
    }
}
