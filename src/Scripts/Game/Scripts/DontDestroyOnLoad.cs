/*
 * Each instance records itself in a static list and calls Unity's DontDestroyOnLoad in Awake, so
 * its object persists across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DontDestroyOnLoad : MonoBehaviour
{
    private static List<DontDestroyOnLoad> instances = new List<DontDestroyOnLoad>();
    private string instanceName = "";

    private void Awake()
    {
        instances.Add(this);
        DontDestroyOnLoad(this);
    }
    private void OnDestroy()
    {
    }
}
