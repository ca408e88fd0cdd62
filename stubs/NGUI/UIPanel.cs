// Stand-in for NGUI's UIPanel: the component that would draw the widgets below it; holds nothing the game reads.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
