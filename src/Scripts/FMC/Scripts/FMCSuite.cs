/*
 * Asset that holds the start page of an FMC suite, created from the FMC/Suites menu.
 */
using UnityEngine;



[CreateAssetMenu(menuName = "FMC/Suites/FMCSuite", fileName = "FMCSuite")]
public class FMCSuite : ScriptableObject
{
    [SerializeField] private FMCPage startPage;
    public FMCPage GetStartPage() { return startPage; }
}
