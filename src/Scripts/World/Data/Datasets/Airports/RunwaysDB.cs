/*
 * In Awake, runwaysPath is set to Runways/Runways.json under the streaming assets folder, and
 * RunwaysJSWrapper holds a list of RunwayJS records in its Runways field.
 */
using System.Collections.Generic;
using System.IO;
using AYellowpaper.SerializedCollections;
using UnityEngine;

public  class RunwaysDB : MonoBehaviour
{
    [SerializeField] private string runwaysPath;

    private void Awake()
    {
        runwaysPath = Path.Combine(Application.streamingAssetsPath, "Runways/Runways.json");
    }

    private static List<RunwayJS> worldRunways = new List<RunwayJS>();
}
public class RunwaysJSWrapper
{
    public List<RunwayJS> Runways = new List<RunwayJS>();
}
