/*
 * Empty MonoBehaviour base typed by its owning element.
 */
using UnityEngine;

public abstract class ElementSubUI<TElement> : MonoBehaviour
{
}
