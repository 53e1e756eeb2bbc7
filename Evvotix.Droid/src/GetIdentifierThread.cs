// Plain stand-in for reading the device's open advertising id (OAID): no such id exists here.
namespace Evvotix.Droid
{
    public class GetIdentifierThread
    {
        public string Oaid { get; private set; }

        public void Run()
        {
            Oaid = string.Empty;
        }
    }
}
