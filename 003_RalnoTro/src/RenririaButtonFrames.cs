/*
 * Extension methods that hold a Button or Axis in a forced state for a set number of frames and
 * then release it. Each one is written as an Otter coroutine: it forces the state, waits the given
 * frames, then releases. Nothing happens until a coroutine runs the enumerator, and if the
 * coroutine stops before resuming, the state stays forced.
 */
using System.Collections;
using System.Collections.Generic;
using Otter;


namespace RalnoTro
{
  public static class RenririaButtonFrames
  {

    public static IEnumerator Press(this Button button, int frames)
    {
        button.ForceState(true);
        yield return Coroutine.Instance.WaitForFrames(frames);
        button.ReleaseState();
    }

    public static IEnumerator PressX(this Axis axis, float amount, int frames)
    {
        axis.ForceStateX(amount);
        yield return Coroutine.Instance.WaitForFrames(frames);
        axis.ReleaseState();
    }

    public static IEnumerator PressY(this Axis axis, float amount, int frames)
    {
        axis.ForceStateY(amount);
        yield return Coroutine.Instance.WaitForFrames(frames);
        axis.ReleaseState();
    }

    public static IEnumerator Press(this Axis axis, float x, float y, int frames)
    {
        axis.ForceState(x, y);
        yield return Coroutine.Instance.WaitForFrames(frames);
        axis.ReleaseState();
    }
  }
}
