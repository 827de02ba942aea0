/*
 * Declares a Unity component with no fields or methods, so it adds no behavior when attached to a
 * GameObject.
 */
using UnityEngine;

public class SteamManager : MonoBehaviour
{
}
