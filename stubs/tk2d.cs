// Stand-in for 2D Toolkit's sprites, which are not to be had here: there is no atlas and no drawing;
// a sprite keeps the name of the frame it shows (the host prints it), its colour and, when sliced,
// its size.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : Component
{
    // The sprite collection: a frame gets its id when it is first named.
    static readonly List<string> collection = new List<string>();

    public string spriteName;
    public Color color = Color.white;

    public void SetSprite(string name)
    {
        if (!collection.Contains(name))
            collection.Add(name);
        spriteName = name;
    }

    public void SetSprite(int spriteId) => spriteName = collection[spriteId];
}

public class tk2dSlicedSprite : tk2dSprite
{
    public Vector2 dimensions;
}
