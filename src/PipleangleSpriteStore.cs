/*
 * Finds the configured sprite for a sprite type by using the enum value as the config ID, and
 * returns null when there is none.
 */
using UnityEngine;

public class PipleangleSpriteStore : ScriptableConfigGroup<PipenangleSpriteData, PipleangleSpriteStore>
{
	public Sprite GetSpriteByPipleAngleSpriteType(FirePlaneSpriteType type)
    {
        PipenangleSpriteData data;
        if(TryGetConfigByID((int)type,out data))
        {
            return data.Sprite;
        }

        return null;
    }
}
