// Stand-in for NGUI's UICamera: the component that turns touches into NGUI events. No input is
// read here: the host sends OnClick or OnPress(bool) to an object, as a touch would. The game
// only turns it on and off (Behaviour.enabled).
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
