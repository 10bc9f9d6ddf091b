/*
 * One color entry for FirePlaneStore: its type, animator controller and the plane sprites per
 * direction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FirePlaneColorData
{
    public FirePlaneSpriteType Type;
    public RuntimeAnimatorController FireController;
    public List<FirePlaneData> Planes = new List<FirePlaneData>();
}
