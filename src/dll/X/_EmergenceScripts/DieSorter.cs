/*
 * Orders dice by result in DieResult declaration order, and breaks ties on equal results by type
 * (Green, Yellow, Red).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DieSorter : Comparer<Die>
{
    public DieSorter()
    {
    }

    public override int Compare(Die x, Die y)
    {
        if ((x.Result == y.Result) && (x.Type != y.Type))
        {
            return x.Type.CompareTo(y.Type);
        }
        else
        {
            return x.Result.CompareTo(y.Result);
        }
    }
}
