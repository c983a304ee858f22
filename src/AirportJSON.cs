/*
 * Serializable airport record whose fields are all strings, coordinates and elevation included;
 * extending FMCDataJS lets it travel inside FMCQueryResult datasets.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AirportJSON : FMCDataJS
{
    public string id;
    public string ident, type, name;
    public string latitude_deg, longitude_deg, elevation_ft;
    public string continent, iso_country, iso_region;
    public string municipality;
    public string scheduled_service,
    gps_code, iata_code, local_code, home_link, wikipedia_link, keywords;
}
