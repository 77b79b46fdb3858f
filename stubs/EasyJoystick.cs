// Stand-in for the on-screen joystick asset: its value is what the player's `stick X Y` command sets.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Vector2 JoystickValue;
}
