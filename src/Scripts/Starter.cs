/*
 * Adds the UI canvas and input managers to this GameObject in Awake, then removes itself.
 */
using UnityEngine;
public class Starter : MonoBehaviour
{
    void Awake()
    {
        gameObject.AddComponent<UICanvasManager>();
        gameObject.AddComponent<InputManager>();
        Destroy(this);
    }
}
