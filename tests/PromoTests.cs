/*
 * Starts a local HTTP server process and routes the game's web requests through it as a proxy,
 * then checks that the promotional arrow and the exit dialog share one downloaded 128x64 ad, open
 * its store link, and slide in and out. The finally block restores HttpClient.DefaultProxy and
 * kills the server even when an assertion fails.
 */
using System.Diagnostics;
using System.Net;
using UnityEngine;
using Xunit;

public class PromoTests : GameTest {
	[Fact]
	public void ArrowShowsTheAdAndOpensItsStoreLink() {
		// The promo server's stand-in on a free port of this machine, as the promo host's proxy.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "PromoServer.dll"), "--port", "0"]) { RedirectStandardOutput = true };
		using Process server = Process.Start(start);
		IWebProxy proxy = HttpClient.DefaultProxy;
		try {
			string line;
			while (!(line = server.StandardOutput.ReadLine()).Contains("Now listening on: "));
			HttpClient.DefaultProxy = new WebProxy(line.Substring(line.IndexOf("http")));
			Start("click controlTerms OnAgree", "frames 2");
			Sprite ad = Image("SageataImage").sprite;
			Assert.Equal((128, 64), (ad.texture.width, ad.texture.height));
			// Assert.Same requires both images to hold the very same sprite object.
			Assert.Same(ad, Image("newGameExit").sprite);
			Do("click sageata OnImage", "click ExitScript OnImageExit");
			Assert.Contains("open URL: market://details?id=com.example.racer\nopen URL: market://details?id=com.example.racer", output.ToString());
			// Sliding left pauses the game with the background at x 640, and sliding right resumes
			// it at x 1920.
			Do("click sageata OnSageataLeft", "frames 10");
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(640, Find("SageataBackground").transform.position.x, 0);
			Do("click sageata OnSageataRight", "frames 10");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(1920, Find("SageataBackground").transform.position.x, 0);
		} finally {
			HttpClient.DefaultProxy = proxy;
			server.Kill();
		}
	}
}
