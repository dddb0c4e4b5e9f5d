// Stand-in for PowerApps.Samples, Microsoft's sample helper project for the Dataverse Web API (no
// package serves it). The program only declares a field of this type.
namespace PowerApps.Samples
{
    public class ServiceConfig { }
}
