/*
 * Static helpers for laying out a hexagon board and for finding and checking a word's hexagons.
 * GenerateLocations returns the centre followed by each ring's cells. The word helpers select the
 * items whose BelongWordList contains the word, and they report success only when each such item
 * sits at its solved position.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SexangleHelper
{
    public static List<Vector2> GenerateLocations(int layerNumber, float radius)
    {
        List<Vector2> locations = new List<Vector2>();
        locations.Add(new Vector2(0, 0));

        // Ring k holds 6k cells: six corners at distance radius*k, placed clockwise from straight
        // up, then k-1 cells along each edge. For layerNumber 3 that gives 1 + 6 + 12 = 19
        // locations.
        for (int layer = 1; layer < layerNumber; layer++)
        {
            Vector2[] six = new Vector2[6];
            for (int i = 0; i < 6; i++)
            {
                six[i] = new Vector2(Mathf.Sin(60 * i * Mathf.PI / 180) * radius * layer, Mathf.Cos(60 * i * Mathf.PI / 180) * radius * layer);
                locations.Add(six[i]);
            }

            if (layer > 1)
            {
                for (int i = 0; i < 6; i++)
                {
                    int oid = (i + 1) % 6;
                    Vector2 direction = six[oid] - six[i];
                    direction = direction.normalized;
                    for (int j = 1; j < layer; j++)
                    {
                        // Corners 60 degrees apart on a ring of radius radius*layer are exactly
                        // radius*layer from each other. So steps j = 1 to layer-1 of one radius
                        // fill each edge evenly.
                        Vector2 currentPos = direction * (radius * j) + (six[i] + new Vector2(0, 0));
                        locations.Add(currentPos);
                    }
                }
            }
        }

        return locations;
    }

    public static bool IsWordConnectSuccess(List<SexangleItem> allItems, string word)
    {
        // A word that no item belongs to gives an empty list, so the check returns true.
        List<SexangleItem> containItems = FindCombineWordItems(allItems, word);
        for (int i = 0; i < containItems.Count; i++)
        {
            if (!containItems[i].IsPositionRight)
            {
                return false;
            }
        }
        return true;
    }

    public static List<SexangleItem> FindCombineWordItems(List<SexangleItem> allItems, string word)
    {
        List<SexangleItem> items = new List<SexangleItem>();
        for (int i = 0; i < allItems.Count; i++)
        {
            // Matches keep the order of allItems.
            if (allItems[i].Data.BelongWordList.Contain(word))
            {
                items.Add(allItems[i]);
            }
        }
        return items;
    }
}
