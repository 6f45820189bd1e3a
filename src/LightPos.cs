using UnityEngine;

/// <summary>
/// Keeps this object at a fixed offset from the target without smoothing, and freezes it once the
/// target is gone.
/// </summary>
public class LightPos : MonoBehaviour {
    public Transform target;
    public Vector3 offset;
    // Update is called once per frame
    void Update () {

        if (target != null)
        {
            transform.position = target.position + offset;
        }
    }
}
