/*
 * While any key is held, polls every KeyCode value each frame for a fresh press. Each press is
 * added to a static history and raised through OnKeyDown with the key and Time.time. Pressing H
 * prints the whole history.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public static event Action<KeyCode, float> OnKeyDown;
    public static List<string> inputHistory = new List<string>();
    public bool debugInputs = false;
    private void Update()
    {
        if(Input.anyKey)
        {
            foreach(KeyCode kc in Enum.GetValues(typeof(KeyCode)))
            {
                if (Input.GetKeyDown(kc))
                {
                    if(debugInputs) Debug.Log($"Key Pressed: {kc}");
                    inputHistory.Add(kc.ToString());
                    OnKeyDown?.Invoke(kc, Time.time);
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.H)) Debug.Log($"Input History: {string.Join(", ", inputHistory)}");
    }
}
