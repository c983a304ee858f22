/*
 * Toggles one component's enabled state when any listed key is pressed; the first matching key
 * returns at once, so a frame toggles at most once.
 */
using AYellowpaper.SerializedCollections;
using UnityEngine;

public class UIInputMapping : MonoBehaviour
{
    [SerializeField] private KeyCode[] keys;
    [SerializeField] private Behaviour component;
    void Start()
    {
    }
    private void Update()
    {
        if(Input.anyKeyDown)
        foreach (KeyCode kc in keys)
        {
            if (Input.GetKeyDown(kc))
            {
                component.enabled = !component.enabled;
                return;
            }
        }
    }
}
