namespace ZenneLin.Stubs { internal static class Marker { } }
