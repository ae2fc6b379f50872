using UnityEngine;
/// <summary>
/// Flags that combine with |. Each one sets a single bit in the top byte.
/// </summary>
[System.Flags]
public enum tk2dTileFlags {
    None = 0x00,
    /// Only applies to tk2dTiledSprite
    FlipX = 0x01000000,
	/// Only applies to tk2dTiledSprite
	FlipY = 0x02000000,
	/// Only applies to tk2dTiledSprite
	Rot90 = 0x04000000,
};
