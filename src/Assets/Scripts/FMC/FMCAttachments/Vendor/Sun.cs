/*
 * Spins the transform about its local X axis at _rotationSpeed degrees per second, starting from a
 * random angle. Every frame it broadcasts transform.forward through the static OnSunRotation
 * event.
 */
using System;
using UnityEngine;

public class Sun : MonoBehaviour
{
    public static event Action<Vector3> OnSunRotation;
    [SerializeField] float _rotationSpeed=2;
    void Start()
    {
        RandomizeEuler();
    }

    void Update()
    {
       Rotate(Vector3.right*_rotationSpeed*Time.deltaTime);
       AnnounceRotation();
    }

    void Rotate(Vector3 vec)
    {
        transform.Rotate(vec);
    }

    void RandomizeEuler()
    {
        Vector3 buffer;
        var eulerBuffer = UnityEngine.Random.Range(0f, 360f);
        buffer = (Vector3.right * eulerBuffer);

        // Assigning eulerAngles this way also sets Y and Z to 0.
        transform.eulerAngles = buffer;
    }

    void AnnounceRotation()
    {
        OnSunRotation?.Invoke(transform.forward);
    }
}
