// Stand-in for Otter's small helpers: Rand, Util, MathHelper, the value types and Coroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Otter
{
    public static class Rand
    {
        // a fixed seed unless OTTER_SEED says otherwise, so that a script replays the same run
        static readonly Random random = new Random(int.TryParse(Environment.GetEnvironmentVariable("OTTER_SEED"), out int seed) ? seed : 1);

        // max is never returned
        public static int Int(int min, int max) => max <= min ? min : random.Next(min, max);
        public static float Float(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static float Angle => Float(0, 360);
    }

    public static class Util
    {
        public static float Distance(float x1, float y1, float x2, float y2) => (float)Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        public static float Distance(Entity a, Entity b) => Distance(a.X, a.Y, b.X, b.Y);

        // strictly inside
        public static bool InRect(Vector2 p, Rectangle r) => p.X > r.X && p.X < r.X + r.Width && p.Y > r.Y && p.Y < r.Y + r.Height;
    }

    public static class MathHelper
    {
        public static float ToDegrees(float radians) => radians * 180f / (float)Math.PI;
        public static float ToRadians(float degrees) => degrees * (float)Math.PI / 180f;
    }

    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }

    // runs routines one step a frame; a routine that yields another routine runs it to its end first
    public class Coroutine
    {
        public static Coroutine Instance;
        readonly List<Stack<IEnumerator>> routines = new List<Stack<IEnumerator>>();

        public Coroutine()
        {
            Instance = this;
        }

        public int Start(IEnumerator routine)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(routine);
            routines.Add(stack);
            return routines.Count;
        }

        public IEnumerator WaitForFrames(int frames)
        {
            for (int i = 0; i < frames; i++) yield return null;
        }

        internal void Update()
        {
            foreach (var stack in routines.ToArray())
            {
                while (stack.Count > 0)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext()) { stack.Pop(); continue; }
                    if (top.Current is IEnumerator inner) { stack.Push(inner); continue; }
                    break;
                }
                if (stack.Count == 0) routines.Remove(stack);
            }
        }
    }
}
