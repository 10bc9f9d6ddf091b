/*
 * Holds every hexagon show on the board and answers lookups over them by item ID, by position or
 * by word. RefreshPipAngleIsConnectState clears every connection flag, then checks each pair of
 * shows closer than DistanceCloseToNeighbor. For each pair it compares the pipes facing each other
 * and marks both connected when their sprite types match, and it finally refreshes every show.
 * AddAllShow runs it after adding shows, and the ice cream state runs it after moving hexagons
 * back.
 */
using System.Collections.Generic;
using UnityEngine;

public class SexangleContainer
{
    /// <summary>
    /// If shows sit on a grid spaced by SexangleData.Radius (1.446), direct neighbours at 1.446
    /// apart pass this test and the next nearest, at about 2.5, do not.
    /// </summary>
    public const float DistanceCloseToNeighbor = 1.5f;

    public List<SexangleShow> _allShows { get; private set; }

    public SexangleContainer()
    {
        _allShows = new List<SexangleShow>();
    }

    public void AddAllShow(List<SexangleShow> shows)
    {
        _allShows.AddRange(shows);
        RefreshPipAngleIsConnectState();
    }

    public void RefreshPipAngleIsConnectState()
    {
        //刷新是否连接
        for (int i = 0; i < _allShows.Count; i++)
        {
            _allShows[i].Item.ResetIsConnect();
        }

        // Each pair is visited twice, as (i, j) and (j, i); flags are only ever set to true in
        // this loop, so the repeat does no harm.
        for (int i = 0; i < _allShows.Count; i++)
        {
            for (int j = 0; j < _allShows.Count; j++)
            {
                if (i != j)
                {
                    float distance = Vector2.Distance(_allShows[i].transform.position, _allShows[j].transform.position);
                    if (distance < DistanceCloseToNeighbor)
                    {
                        GameDirection iDirection = _allShows[i].GetDirection(_allShows[j]);
                        GameDirection jDirection = _allShows[j].GetDirection(_allShows[i]);

                        // The facing pipe show is dereferenced directly; a null Item on either
                        // side skips the pair.
                        PipangleItem iPipangeItem = _allShows[i].GetPipShowByDirection(iDirection).Item;
                        PipangleItem jPipangeItem = _allShows[j].GetPipShowByDirection(jDirection).Item;
                        if (iPipangeItem != null
                            && jPipangeItem != null)
                        {
                            if (iPipangeItem.Data.SpriteType == jPipangeItem.Data.SpriteType)
                            {
                                iPipangeItem.IsConnect = true;
                                jPipangeItem.IsConnect = true;
                            }
                        }
                    }
                }
            }
        }

        //更新状态
        for (int i = 0; i < _allShows.Count; i++)
        {
            // Shows are refreshed only after every flag is settled, so each one draws its final
            // connection state.
            _allShows[i].Refresh();
        }
    }

    public List<SexangleShow> GetShowsByItems(List<SexangleItem> items)
    {
        List<SexangleShow> shows = new List<SexangleShow>();
        for (int i = 0; i < items.Count; i++)
        {
            for (int j = 0; j < _allShows.Count; j++)
            {
                // Matches on data ID and keeps the order of items; an item with no matching show
                // adds nothing.
                if (items[i].Data.ID == _allShows[j].Item.Data.ID)
                {
                    shows.Add(_allShows[j]);
                }
            }
        }
        return shows;
    }

    public List<SexangleShow> GetShowsByPositions(List<Vector2> positions)
    {
        List<SexangleShow> shows = new List<SexangleShow>();
        for (int i = 0; i < positions.Count; i++)
        {
            for (int j = 0; j < _allShows.Count; j++)
            {
                // A show matches when its centre is within half the hexagon radius, 0.723 units,
                // and every show in range is added.
                if (Vector2.Distance(positions[i], _allShows[j].transform.position) < SexangleData.Radius/2)
                {
                    shows.Add(_allShows[j]);
                }
            }
        }
        return shows;
    }

    /// <summary>
    /// Returns the first show within half a radius of the position, or null.
    /// </summary>
    public SexangleShow GetShowByPosition(Vector2 position)
    {
        for (int i = 0; i < _allShows.Count; i++)
        {
            if (Vector2.Distance(position, _allShows[i].transform.position) < SexangleData.Radius / 2)
            {
                return _allShows[i];
            }
        }
        return null;
    }

    public List<SexangleShow> GetShowsByWord(string word)
    {
        List<SexangleShow> shows = new List<SexangleShow>();
        for (int i = 0; i < _allShows.Count; i++)
        {
            if(_allShows[i].Item.Data.BelongWordList.Contain(word))
            {
                shows.Add(_allShows[i]);
            }
        }
        // Shows are ordered by SexangleShowShorter for this word.
        shows.Sort(new SexangleShowShorter(word));
        return shows;
    }
}
