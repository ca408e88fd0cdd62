// Stand-in for NGUI's UIButtonScale: scales a button on hover and press; nothing is scaled here,
// the game only turns it on and off (Behaviour.enabled).
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
