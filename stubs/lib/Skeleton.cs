// TEMPORARY declaration skeleton: replaced by the real stand-ins.
namespace AutoUpdaterDotNET { public class UpdateInfoEventArgs { } }
namespace Busylight { public class KuandoSDK { } public class PulseSequence { } }
namespace BusylightSDK { internal class Marker { } }
namespace IO.Ably { public class Message { } public class AblyRealtime { } }
namespace IO.Ably.Realtime { public interface IRealtimeChannel { } }
namespace Microsoft.Office.Interop.Outlook { public interface MAPIFolder { } public interface NameSpace { } }
namespace SuperOffice { public class SoSession { } }
namespace SuperOffice.SuperID.Client.Tokens { public class SuperIdToken { } }
namespace SuperOffice.SuperId.WinClient.Contracts { public class AuthenticationResponse { } }
namespace PowerApps.Samples { public class ServiceConfig { } }
namespace SuperOffice.WebApi { public class WebApiOptions { } }
namespace SuperOffice.WebApi.Agents { internal class Marker { } }
namespace SuperOffice.WebApi.Data { internal class Marker { } }
namespace SuperOffice.COM.Application { internal class Marker { } }
namespace SuperOffice.CRM.Services { internal class Marker { } }
