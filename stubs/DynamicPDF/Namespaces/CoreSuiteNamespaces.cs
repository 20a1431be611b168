// Replacement for the library DynamicPDF (DynamicPDF Core Suite), which the package registry does not serve.
// blueControlAPI names the namespaces DynamicPDF.CoreSuite (TemplateEngine) and DynamicPDF.Imaging
// (BerechtigungenManager) in using directives only and uses no type of them; these markers let the
// namespaces exist.
namespace DynamicPDF.CoreSuite
{
    internal static class NamespaceMarker
    {
    }
}

namespace DynamicPDF.Imaging
{
    internal static class NamespaceMarker
    {
    }
}
