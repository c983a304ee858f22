/*
 * Static relay that raises OnInputDepartureArrivalAirports with two strings, skipping the call
 * when nothing has subscribed.
 */
using UnityEngine;

public class FMCEventArgs
{
    public FMCEventArgs() { }


}

public class FMCEventManager : MonoBehaviour
{
    public static event System.Action<string, string> OnInputDepartureArrivalAirports;

    public static void CallOnInputDepartureArrivalAirports(string x, string y)
    {
        OnInputDepartureArrivalAirports?.Invoke(x, y);
    }




}
