/*
 * Declares the FMCDataJS class, which has no fields or methods.
 */
using System.Runtime.ConstrainedExecution;
using UnityEngine;

public class FMCDataJS
{

}
