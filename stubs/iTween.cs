// Stand-in for the iTween animation package: ScaleTo sets the scale at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum LoopType { pingPong }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var transform = target.transform;
        transform.localScale = transform.localScale with { x = Convert.ToSingle(args["x"]), y = Convert.ToSingle(args["y"]) };
    }
}
