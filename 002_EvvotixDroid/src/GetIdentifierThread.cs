namespace Evvotix.Droid
{
    /// <summary>
    /// Stand-in for reading the device's open advertising id (OAID); no such id exists here.
    /// </summary>
    public class GetIdentifierThread
    {
        public string Oaid { get; private set; }

        public void Run()
        {
            Oaid = string.Empty;
        }
    }
}
