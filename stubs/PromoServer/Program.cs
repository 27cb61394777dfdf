// A plain stand-in of the promo (ad) server that sageata asks, not the real one. It listens on
// 127.0.0.1 only, at the port of its setting `--port` (5080 unless given; 0 picks a free one), and is
// reached as the http_proxy of the promo host. ads.php answers an ad line `image link|store link|access`
// built from the request; the image is a blank placeholder PNG.
WebApplication app = WebApplication.Create(args);
app.MapGet("/ads.php", (HttpRequest request, string market_id) => $"http://{request.Host}/ad.png|market://details?id={market_id}|1");
app.MapGet("/ad.png", () => Results.File(Path.Combine(AppContext.BaseDirectory, "ad.png"), "image/png"));
app.Run("http://127.0.0.1:" + (app.Configuration["port"] ?? "5080"));
