// Stand-in for Futile, the game's 2D sprite library: LoadAtlas reads the atlas packer's JSON for real.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class Futile
{
    public static FAtlasManager atlasManager = new FAtlasManager();
}

public class FAtlasManager
{
    private readonly Dictionary<string, FAtlas> atlases = new Dictionary<string, FAtlas>();

    public bool DoesContainAtlas(string name)
    {
        return atlases.ContainsKey(name);
    }

    // Reads path + ".txt" from the current directory: one element for each entry of its "frames".
    public FAtlas LoadAtlas(string path)
    {
        if (!File.Exists(path + ".txt"))
        {
            return null;
        }

        FAtlas atlas = new FAtlas();
        using (JsonDocument json = JsonDocument.Parse(File.ReadAllText(path + ".txt")))
        {
            foreach (JsonProperty frame in json.RootElement.GetProperty("frames").EnumerateObject())
            {
                string name = frame.Name.EndsWith(".png") ? frame.Name.Substring(0, frame.Name.Length - 4) : frame.Name;
                atlas._elementsByName[name] = new FAtlasElement { name = name };
            }
        }
        atlases[Path.GetFileName(path)] = atlas;
        return atlas;
    }
}

public class FAtlas
{
    public Dictionary<string, FAtlasElement> _elementsByName = new Dictionary<string, FAtlasElement>();
}

public class FAtlasElement
{
    public string name;
}

public class FSprite
{
    public FAtlasElement element;
    public Color color;
    public float scaleX;
}
