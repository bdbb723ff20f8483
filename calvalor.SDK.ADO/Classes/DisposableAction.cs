namespace calvalor.SDK.ADO.Classes
{
    /// <summary>
    /// Führt eine Aktion beim Dispose aus
    /// </summary>
    internal sealed class DisposableAction : IDisposable
    {
        private readonly Action action;

        public DisposableAction(Action action)
        {
            this.action = action;
        }

        public void Dispose() => action();
    }
}
