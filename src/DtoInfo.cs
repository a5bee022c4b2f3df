/*
 * Base for the DTO classes: keeps parsed JSON in a Hashtable, filled from a JSON string, from a
 * given table, or by a later Parse call that subclasses extend.
 */
using System.Collections;
using UnityEngine;

public class DtoInfo : IDtoInfo
{
    public Hashtable jsonObjects;

    public DtoInfo() { }

    public DtoInfo(string info)
    {
        jsonObjects = info.hashtableFromJson();
    }

    public DtoInfo(Hashtable jsonObjects)
    {
        this.jsonObjects = jsonObjects;
    }

    /// <summary>
    /// Subclasses call this first so that jsonObjects is filled before they read their "result" key
    /// from it.
    /// </summary>
    public virtual void Parse(string info)
    {
        jsonObjects = info.hashtableFromJson();
    }
}
