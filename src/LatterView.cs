/*
 * Spawns pooled 3D letter objects using a pool ID built from the letter.
 */
using DG.Tweening;
using MiviRex;
using MiviRex.MonoSingletonTemplate;
using UnityEngine;
using UnityEngine.UI;

public class LatterView : MonoBehaviour
{
    [SerializeField]
    public char Latter;
    public static LatterView CreateLatterView(char latter)
    {
       var latterView = PoolManager.Instance.CreateObject(GetLatterViewID(latter)).GetComponent<LatterView>();
        return latterView;
    }

    /// <summary>
    /// The letter is upper-cased, so 'b' and 'B' both give "Latter3D_B".
    /// </summary>
    static string GetLatterViewID(char latter)
    {
        return $"Latter3D_{latter.ToString().ToUpper()}";
    }
}
