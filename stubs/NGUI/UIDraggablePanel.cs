// Stand-in for NGUI's UIDraggablePanel: a panel dragged by touch; the game only moves its transform.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
}
