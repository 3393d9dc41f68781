// Stand-in for the web catalog: serves the seeded catalog (CatalogServer.cs) until stopped.
// Arguments: [url (default http://127.0.0.1:18089)] [token (default brivitro-catalog-token)]
using Brivitro.Stubs.WebCatalog;

var url = args.Length > 0 ? args[0] : "http://127.0.0.1:18089";
var token = args.Length > 1 ? args[1] : "brivitro-catalog-token";
await CatalogServer.Build(CatalogStore.Seeded(), url, token).RunAsync();
