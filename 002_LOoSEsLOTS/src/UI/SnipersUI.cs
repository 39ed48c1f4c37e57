namespace LOoSE_sLOTS.UI
{
    /// <summary>
    /// The HUD row for the snipers left in the wave: CoinsAreLife's digit row, in green on layer
    /// -100, showing Global.NumberOfSnipers. It keeps the initial "00" until the first wave
    /// arrives, since the count starts at 0.
    /// </summary>
    class SnipersUI : CoinsAreLife
    {
        public SnipersUI(int spx, int spy) : base(spx, spy)
        {
            color = Otter.Color.Green;
            glyphLayer = -100;
        }

        protected override int Shown => Global.NumberOfSnipers;
    }
}
