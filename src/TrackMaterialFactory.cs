/*
 * A lazily built singleton parses the config in its constructor into a map from material type to
 * TrackMaterial, and GetMaterial looks types up there. Each non-blank line after the header
 * becomes one TrackMaterial, and cells are found by header name, so columns may come in any order.
 * An unknown or empty type name, or an empty resolution cell, throws while parsing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The track materials, read once from the track config file Resources/Track/TrackConfig.txt: tab-separated,
/// a header line of column names, one material a line. Shoulders are "angle:width" joined by '|',
/// asset columns are Resources paths, an empty cell is none.
/// </summary>
public class TrackMaterialFactory
{
    static TrackMaterialFactory instance;

    public static TrackMaterialFactory Instance
    {
        get
        {
            if (instance == null)
                instance = new TrackMaterialFactory();
            return instance;
        }
    }

    Dictionary<TrackMaterialType.TrackMaterialType, TrackMaterial> materials = new Dictionary<TrackMaterialType.TrackMaterialType, TrackMaterial>();

    TrackMaterialFactory()
    {
        // Stripping carriage returns matters because header names are never trimmed: a stray "\r"
        // on the last header name would stop that column from ever matching.
        string[] lines = Resources.Load<TextAsset>("Track/TrackConfig").text.Replace("\r", "").Split('\n');
        string[] header = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length == 0)
                continue;
            string[] cells = lines[i].Split('\t');
            // Looks up the column by header name for the current line; a missing column or a short
            // row gives "".
            Func<string, string> cell = name =>
            {
                int c = Array.IndexOf(header, name);
                return c >= 0 && c < cells.Length ? cells[c].Trim() : "";
            };
            TrackMaterial m = new TrackMaterial();
            m.type = (TrackMaterialType.TrackMaterialType)Enum.Parse(typeof(TrackMaterialType.TrackMaterialType), cell("type"));
            m.material = Load<Material>(cell("material"));
            m.otherMaterial = Load<Material>(cell("otherMaterial"));
            // Only the exact text "1" counts as true.
            m.isOpenRoadMaterial = cell("isOpenRoadMaterial") == "1";
            m.WAYPOINT_INTERPOLATION_RESOLUTION = int.Parse(cell("resolution"));
            m.leftRoadShoulder = Shoulders(cell("leftRoadShoulder"));
            m.rightRoadShoulder = Shoulders(cell("rightRoadShoulder"));
            m.PipeHeadMesh = Load<Mesh>(cell("pipeHeadMesh"));
            m.PipeHeadMat = Load<Material>(cell("pipeHeadMat"));
            string[] scroll = cell("scrollSpeed").Split(',');
            // Only a cell with exactly two parts is used, so "0.1,0" gives (0.1, 0), while an
            // empty cell splits into one part and leaves the speed at zero.
            if (scroll.Length == 2)
                m.scrollSpeed = new Vector2(float.Parse(scroll[0], CultureInfo.InvariantCulture), float.Parse(scroll[1], CultureInfo.InvariantCulture));
            // This is an assignment, so a later line with the same type replaces an earlier one.
            materials[m.type] = m;
        }
    }

    static T Load<T>(string path) where T : UnityEngine.Object
    {
        return path.Length == 0 ? null : Resources.Load<T>(path);
    }

    static RoadShoulderInfo[] Shoulders(string cell)
    {
        if (cell.Length == 0)
            return new RoadShoulderInfo[0];
        // For example, "0:1.5|30:0.5" gives two shoulders: angle 0 with width 1.5, then angle 30
        // with width 0.5; a part without ':' throws.
        return Array.ConvertAll(cell.Split('|'), s => new RoadShoulderInfo
        {
            angle = float.Parse(s.Split(':')[0], CultureInfo.InvariantCulture),
            shoulderWidth = float.Parse(s.Split(':')[1], CultureInfo.InvariantCulture)
        });
    }

    public TrackMaterial GetMaterial(TrackMaterialType.TrackMaterialType type)
    {
        TrackMaterial m;
        return materials.TryGetValue(type, out m) ? m : null;
    }
}
