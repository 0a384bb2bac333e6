/*
 * Starts the WebAssembly host with an HttpClient based at the page's own address and the client
 * services.
 */
using DradaRex.WebUI.Client;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);

builder.Services.AddScoped(_ => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
builder.Services.AddDradaRexClient();

await builder.Build().RunAsync();
