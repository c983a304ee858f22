using UnityEngine;

/// <summary>
/// RequireComponent makes Unity add a RectTransform if the object lacks one.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class PFDAttitude : MonoBehaviour
{
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
