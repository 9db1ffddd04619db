// Stands in for Microsoft.Web.WebView2.Core.CoreWebView2Environment (the Edge WebView2 runtime's
// environment); the stand-in control needs nothing from it.
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder, string userDataFolder)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }
}
