using DG.Tweening;
using Garlalor;
using MiviRex;
using UnityEngine;

public class LevelEditStage : MonoBehaviour
{
    
}
