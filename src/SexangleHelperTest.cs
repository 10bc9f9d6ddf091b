/*
 * An empty MonoBehaviour declared as IObjectInspectable, with no members of its own.
 */
using UnityEngine;
using Prime31;

public class SexangleHelperTest : MonoBehaviour,IObjectInspectable
{
}
