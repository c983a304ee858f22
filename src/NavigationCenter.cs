using UnityEngine;

public class NavaidJson : MonoBehaviour
{

    // Start is called first frame
    void Start()
    {


    }

    // Update is called once once per frame
    void Update()
    {
        
    }
}

public class NavaidsDB : MonoBehaviour
{

    // Start is called first frame
    void Start()
    {
        
    }

    // Update is called once once per frame
    void Update()
    {
        
    }
}

/// <summary>
/// Gives access to the scene's AirportsDB through a static instance, which the last Awake assigns.
/// </summary>
public class NavigationCenter : MonoBehaviour
{
    public static NavigationCenter instance;
    [SerializeField]AirportsDB airportsDB;
    public AirportsDB GetAirportsDB()
    {
        return airportsDB;
    }
    private void Awake()
    {
        instance = this;
    }
}
