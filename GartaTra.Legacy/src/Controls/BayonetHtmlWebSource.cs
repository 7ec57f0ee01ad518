/*
 * Builds an HTML page for a web view that loads the Bayonet fingerprinting script and initializes
 * it with the given JS key. The script's callback stores the returned fingerprint token in a page
 * variable, and the page's getBayonetToken function returns that variable so host code can read
 * the token back.
 */
namespace GartaTra.Legacy.Controls
{
    public class BayonetHtmlWebSource
    {
        public readonly HtmlWebViewSource HtmlWebViewSource;
        public BayonetHtmlWebSource(string jsKey)
        {
            // Braces in the markup are doubled because this is a C# interpolated string, so only
            // {jsKey} is substituted and every doubled brace reaches the page as a single
            // JavaScript brace.
            HtmlWebViewSource = new HtmlWebViewSource
            {
                Html = $@"
                <!DOCTYPE html>
                <html lang='en'>
                  <head>
                    <meta charset='UTF-8' />
                    <meta http-equiv='X-UA-Compatible' content='IE=edge' />
                    <meta name='viewport' content='width=device-width, initial-scale=1.0' />
                  </head>
                  <body>
                    <script src='https://cdn.bayonet.io/fingerprinting-2.0.min.js'></script>
                    <script type='text/javascript'>
                      var fingerPrintBayonet;
                      function initBayonet() {{
                        _bayonet.init({{
                          js_key: '{jsKey}',
                          callback_function: 'myCallbackFunction',
                        }});
                        _bayonet.track();
                      }}
                      function myCallbackFunction(response) {{
                        fingerPrintBayonet = response.bayonet_fingerprint_token;
                      }}
                      function getBayonetToken() {{
                        return fingerPrintBayonet;
                      }}
                      window.onload = initBayonet();
                    </script>
                  </body>
                </html>
            "
            };
        }
    }
}
