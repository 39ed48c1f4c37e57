// Stand-in for Otter's graphics: they keep their path and settings and never open a file or draw.
// Spritemap animations advance for real, in frames; Describe() is what the screen dump prints.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Otter
{
    public class Graphic
    {
        public string Path;
        public float X;
        public float Y;
        public float OriginX;
        public float OriginY;
        public float ScaleX = 1;
        public float ScaleY = 1;
        public float Angle;
        public float Alpha = 1;
        public bool FlippedX;
        public Color Color = Color.White;
        public Color OutlineColor;
        public int Width;
        public int Height;

        public float Scale
        {
            get => ScaleX;
            set => ScaleX = ScaleY = value;
        }

        public void CenterOrigin()
        {
            OriginX = Width / 2f;
            OriginY = Height / 2f;
        }

        public virtual void Update() { }

        internal virtual string Describe() => Path ?? GetType().Name;
    }

    public class Image : Graphic
    {
        public Image(string path = null)
        {
            Path = path;
        }

        public static Image CreateRectangle(int width, int height, Color color = null)
        {
            var image = new Image { Width = width, Height = height };
            if (color != null) image.Color = color;
            return image;
        }

        internal override string Describe() => Path ?? $"rectangle {Width}x{Height}";
    }

    public class Spritemap<TAnimType> : Image
    {
        readonly Dictionary<TAnimType, int[]> frames = new Dictionary<TAnimType, int[]>();
        readonly Dictionary<TAnimType, float[]> delays = new Dictionary<TAnimType, float[]>();
        public TAnimType CurrentAnim;
        public int CurrentFrameIndex;
        float counter;
        bool playing;
        // the playing animation's frames and delays, kept so Update needs no lookup
        int[] currentFrames;
        float[] currentDelays;

        public Spritemap(string path, int width, int height) : base(path)
        {
            Width = width;
            Height = height;
        }

        // the delays are frames per animation frame, repeated when fewer than the frames; none means 1
        public void Add(TAnimType name, int[] frames, params float[] frameDelays)
        {
            this.frames[name] = frames;
            delays[name] = frameDelays.Length > 0 ? frameDelays : new float[] { 1 };
            if (playing && EqualityComparer<TAnimType>.Default.Equals(CurrentAnim, name))
            {
                currentFrames = frames;
                currentDelays = delays[name];
            }
        }

        public void Play(TAnimType name, bool forceReset = true)
        {
            if (!frames.ContainsKey(name)) throw new KeyNotFoundException("Spritemap has no animation " + name);
            if (!forceReset && playing && EqualityComparer<TAnimType>.Default.Equals(CurrentAnim, name)) return;
            CurrentAnim = name;
            currentFrames = frames[name];
            currentDelays = delays[name];
            CurrentFrameIndex = 0;
            counter = 0;
            playing = true;
        }

        // the sheet frame shown now
        public int CurrentFrame => playing ? currentFrames[CurrentFrameIndex] : 0;

        public void Clear()
        {
            frames.Clear();
            delays.Clear();
            playing = false;
            CurrentAnim = default;
        }

        // animations loop
        public override void Update()
        {
            if (!playing) return;
            int[] f = currentFrames;
            float[] d = currentDelays;
            counter++;
            if (counter < d[CurrentFrameIndex % d.Length]) return;
            counter = 0;
            CurrentFrameIndex = (CurrentFrameIndex + 1) % f.Length;
        }

        internal override string Describe() => playing ? $"{Path} anim {CurrentAnim} frame {CurrentFrame}" : Path;
    }

    public class Text : Graphic
    {
        public string String;

        /// <summary>
        /// The size argument is ignored and no font is loaded, while Otter's Text uses it as the
        /// font size.
        /// </summary>
        public Text(string str = "", int size = 16)
        {
            String = str;
        }

        internal override string Describe() => $"text \"{String}\"";
    }

    public class Tilemap : Graphic
    {
        public string DefaultLayerName = "base";
        readonly int columns, rows;
        readonly Dictionary<string, int> depths = new Dictionary<string, int>();
        readonly Dictionary<string, int[]> tiles = new Dictionary<string, int[]>();

        public Tilemap(string tileset, int width, int height, int tileWidth, int tileHeight)
        {
            Path = tileset;
            Width = width;
            Height = height;
            columns = width / tileWidth;
            rows = height / tileHeight;
            AddLayer("base", 0);
        }

        public int AddLayer(string name, int depth = 0)
        {
            if (depths.ContainsKey(name) || depths.ContainsValue(depth)) throw new ArgumentException("Tilemap layer " + name + " or depth " + depth + " exists");
            depths[name] = depth;
            tiles[name] = Enumerable.Repeat(-1, columns * rows).ToArray();
            return depth;
        }

        // the index counts row by row through the tileset image; -1 is an empty cell
        public void SetTile(int tileX, int tileY, int tileIndex, string layer = null)
        {
            int[] cells = tiles[layer ?? DefaultLayerName];
            if (tileX < 0 || tileY < 0 || tileX >= columns || tileY >= rows) return;
            cells[tileY * columns + tileX] = tileIndex;
        }
    }

    // a colour, a reference type with channels 0..1
    public class Color
    {
        public float R, G, B, A;

        public Color(float r = 1, float g = 1, float b = 1, float a = 1)
        {
            R = r; G = g; B = b; A = a;
        }

        public Color(Color copy) : this(copy.R, copy.G, copy.B, copy.A) { }

        public static Color White => new Color(1, 1, 1);
        public static Color Black => new Color(0, 0, 0);
        public static Color Red => new Color(1, 0, 0);
        public static Color Green => new Color(0, 1, 0);
        public static Color Blue => new Color(0, 0, 1);
        public static Color Cyan => new Color(0, 1, 1);
        public static Color Magenta => new Color(1, 0, 1);
        public static Color Yellow => new Color(1, 1, 0);
        public static Color Orange => FromBytes(255, 165, 0);
        public static Color Gold => FromBytes(255, 215, 0);
        public static Color Grey => FromBytes(128, 128, 128);
        public static Color Random => new Color(Rand.Float(0, 1), Rand.Float(0, 1), Rand.Float(0, 1));

        public static Color FromBytes(byte r, byte g, byte b, byte a = 255) => new Color(r / 255f, g / 255f, b / 255f, a / 255f);

        public static Color FromHSV(float h, float s, float v, float a = 1)
        {
            h = Math.Clamp(h, 0, 1) * 6;
            s = Math.Clamp(s, 0, 1);
            v = Math.Clamp(v, 0, 1);
            int i = (int)Math.Floor(h) % 6;
            float f = h - (float)Math.Floor(h), p = v * (1 - s), q = v * (1 - f * s), t = v * (1 - (1 - f) * s);
            switch (i)
            {
                case 0: return new Color(v, t, p, a);
                case 1: return new Color(q, v, p, a);
                case 2: return new Color(p, v, t, a);
                case 3: return new Color(p, q, v, a);
                case 4: return new Color(t, p, v, a);
                default: return new Color(v, p, q, a);
            }
        }

        public static Color Lerp(Color from, Color to, float amount)
        {
            amount = Math.Clamp(amount, 0, 1);
            return new Color(from.R + (to.R - from.R) * amount, from.G + (to.G - from.G) * amount,
                from.B + (to.B - from.B) * amount, from.A + (to.A - from.A) * amount);
        }

        public static Color Mix(params Color[] colors) => new Color(colors.Average(c => c.R), colors.Average(c => c.G), colors.Average(c => c.B), colors.Average(c => c.A));
    }
}
