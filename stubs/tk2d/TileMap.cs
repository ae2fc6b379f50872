// Stand-in for the 2D Toolkit tile map namespace, which the spa scene imports and does not use.
namespace tk2dRuntime.TileMap { }
