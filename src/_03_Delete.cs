/*
 * Destroys its own object one second after it is enabled.
 */
using UnityEngine;

public class _03_Delete : MonoBehaviour {
    private void OnEnable() {
        Invoke("DeleteMe", 1f);
    }
    private void DeleteMe() {
        Destroy(gameObject);
    }
}
