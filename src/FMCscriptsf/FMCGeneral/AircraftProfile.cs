/// <summary>
/// Holds the fixed weight, performance and size figures for one aircraft type; the constructor
/// picks the figures from an enum value. FlightplanProfile pairs one such profile with a flight
/// number and airport codes.
/// </summary>
public sealed class AircraftProfile
{
    public string _aircraftName = "Airbus Default";

    /// <summary>
    /// _TOW and _LAW are not set by either Configure method, so they stay 0 until a caller assigns
    /// them.
    /// </summary>
    public float _MAX_FUEL_LBS;
    public float _ZFW;
    public float _TOW;
    public float _LAW;

    public float _MTOW;   
    public float _MLAW;   
    public float _MAX_CRUISE_SPEED;   
    public float _MAX_ALTITUDE;       
    public float _CLIMB_RATE;         
    public float _RANGE;              

    public float _WINGSPAN;           
    public float _LENGTH;            
    public float _HEIGHT;             

    public string _ENGINE_TYPE;       
    public int _NUMBER_OF_ENGINES;    

    public float _PASSENGER_CAPACITY; 
    public float _CARGO_CAPACITY_LBS; 

    public string _ICAO_CODE;         
    public string _IATA_CODE;

    public enum AircraftType
    {
        A320, A321
    }

    /// <summary>
    /// An enum value with no case leaves every figure at its default: numbers 0, strings null, and
    /// the name "Airbus Default".
    /// </summary>
    public AircraftProfile(AircraftType aircraftType) 
    {
        switch (aircraftType) 
        {
            case AircraftType.A320:
                ConfigureA320();
                break;
            case AircraftType.A321:
                ConfigureA321();
                break;
        }
    }

    /// <summary>
    /// Sets every figure except _TOW and _LAW from constants. Any fields added later need values
    /// here and in ConfigureA321.
    /// </summary>
    void ConfigureA320() 
    {
        _aircraftName = "Airbus A320-200";
        _MAX_FUEL_LBS = 42000; 
        _MTOW = 170000;       
        _MLAW = 142000;       
        _ZFW = 134000;        
        _RANGE = 3300;        
        _WINGSPAN = 111;      
        _LENGTH = 123.3f;     
        _HEIGHT = 38.6f;      
        _MAX_CRUISE_SPEED = 470; 
        _MAX_ALTITUDE = 39000;  
        _CLIMB_RATE = 2500;     
        _PASSENGER_CAPACITY = 180; 
        _CARGO_CAPACITY_LBS = 41000; 
        _ENGINE_TYPE = "CFM56-5B4"; 
        _NUMBER_OF_ENGINES = 2;   
        _ICAO_CODE = "A320"; 
        _IATA_CODE = "320";
    }

    void ConfigureA321() 
    {
        _aircraftName = "Airbus A321-200";
        _MAX_FUEL_LBS = 49000; 
        _MTOW = 205000;       
        _MLAW = 171000;       
        _ZFW = 149000;        
        _RANGE = 3500;        
        _WINGSPAN = 117.5f;   
        _LENGTH = 146;        
        _HEIGHT = 38.6f;      
        _MAX_CRUISE_SPEED = 470; 
        _MAX_ALTITUDE = 39000;  
        _CLIMB_RATE = 2400;     
        _PASSENGER_CAPACITY = 220; 
        _CARGO_CAPACITY_LBS = 44000; 
        _ENGINE_TYPE = "CFM56-5B3"; 
        _NUMBER_OF_ENGINES = 2;   
        _ICAO_CODE = "A321";
        _IATA_CODE = "321";
    }
}
public class FlightplanProfile
{
    /// <summary>
    /// This initializer runs for every instance, but the constructor replaces it with acft. Passing
    /// null therefore leaves the field null.
    /// </summary>
    public AircraftProfile _aircraftProf = new AircraftProfile(AircraftProfile.AircraftType.A320);

    public string _flightNumber = "SVA123";
    /// <summary>
    /// Each airport stays as four dashes until it is assigned.
    /// </summary>
    public string _departureAirport = "----", _arrivalAirport="----", _alternateAirport="----";
    public string GetDepartureAirport() { return _departureAirport; }
    public string _departureRunway = "";
    /// <summary>
    /// Nothing shown here sets the distance, so it stays 0 until a caller writes it.
    /// </summary>
    public float _flightStraightLineDistance;

    public FlightplanProfile(AircraftProfile acft) 
    {
        _aircraftProf = acft;
    }
}
