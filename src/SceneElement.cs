/*
 * Base for components that SceneElementManager initialises with null data on scene load.
 */
using UnityEngine;

namespace Garlalor
{
    public abstract class SceneElement : MonoBehaviour
    {
        internal abstract void Init(object data);
    }
}
