/*
 * An empty MonoBehaviour: it declares no fields and no messages.
 */
using UnityEngine;

public class UICanvasManager : MonoBehaviour
{
}
