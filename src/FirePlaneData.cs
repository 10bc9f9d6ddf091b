/*
 * Normal and dim plane sprites for one direction.
 */
using System;
using UnityEngine;

[Serializable]
public class FirePlaneData
{
    public GameDirection Direction;
    public Sprite PlaneIcon;
    public Sprite DimPlaneIcon;
}
