namespace RallaFen.View.Spectro
{
    /// <summary>
    /// Progress display for a long calculation: Begin sets the range, StepTo and SetText report,
    /// End closes it, and IsAborting tells the calculation that the user asked it to stop.
    /// </summary>
    internal interface IProgressCallback
    {
        void Begin(int minimum, int maximum);

        void StepTo(int value);

        void SetText(string text);

        void End();

        bool IsAborting { get; }
    }
}
