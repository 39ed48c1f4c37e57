// Stand-in for TiledSharp's map reading: only what the games call. It reads a .tmx file for real
// (tile layers with CSV data) and keeps each layer's name and gids, row by row.
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace TiledSharp
{
    public class TmxMap
    {
        public int Width;
        public int Height;
        public List<TmxLayer> Layers = new List<TmxLayer>();

        public TmxMap(string path)
        {
            XElement map = XDocument.Load(path).Root;
            Width = int.Parse((string)map.Attribute("width"), CultureInfo.InvariantCulture);
            Height = int.Parse((string)map.Attribute("height"), CultureInfo.InvariantCulture);
            foreach (XElement layer in map.Elements("layer"))
                Layers.Add(new TmxLayer(layer));
        }
    }

    public class TmxLayer
    {
        public string Name;
        public List<TmxLayerTile> Tiles = new List<TmxLayerTile>();

        public TmxLayer(XElement layer)
        {
            Name = (string)layer.Attribute("name");
            XElement data = layer.Element("data");
            foreach (string cell in data.Value.Split(new[] { ',', '\n', '\r', ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries))
                Tiles.Add(new TmxLayerTile(uint.Parse(cell, CultureInfo.InvariantCulture)));
        }
    }

    public class TmxLayerTile
    {
        public int Gid;

        public TmxLayerTile(uint rawGid)
        {
            // the top three bits are Tiled's flip flags, not part of the gid
            Gid = (int)(rawGid & 0x1FFFFFFF);
        }
    }
}
