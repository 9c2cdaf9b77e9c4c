// Stand-in for the outside library UFIDA (U8 portal), written from the callers' needs: CoreWriteLogFile only imports these namespaces.
// A namespace is only visible to other assemblies when it holds a type, hence the placeholders.
namespace UFIDA.U8.Portal.ServiceRef { internal static class NamespacePlaceholder { } }
namespace UFIDA.U8.Portal.ServiceRef.Logger { internal static class NamespacePlaceholder { } }
namespace UFIDA.U8.SmartClient.WPF.WinLib.ExceptionForm { internal static class NamespacePlaceholder { } }
