/*
 * A loopback HTTP server for tests. It serves the same MP3 byte array for any path, and it can
 * pause between chunks to act as a slow download. The constructor starts the listener and a
 * background serving loop that it does not await. `Dispose` closes the listener, and that is what
 * ends the loop.
 */
using System.Net;
using System.Net.Sockets;

namespace App.Tests;

/// <summary>
/// Serves a small MP3 file on 127.0.0.1, optionally slowly, and counts the requests it answers.
/// </summary>
public sealed class MediaServer : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly TimeSpan _chunkDelay;

    public MediaServer(int port, TimeSpan chunkDelay = default)
    {
        Port = port;
        _chunkDelay = chunkDelay;
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        // Not awaited, so the constructor returns at once while the loop waits for requests.
        _ = ServeAsync();
    }

    public int Port { get; }

    public int Requests { get; private set; }

    public string Url(string name) => $"http://127.0.0.1:{Port}/{name}";

    /// <summary>
    /// 60 silent MPEG-1 Layer III frames (128 kbit/s, 44.1 kHz).
    /// </summary>
    public static byte[] Mp3 { get; } = Enumerable.Range(0, 60)
        .SelectMany(_ => new byte[] { 0xFF, 0xFB, 0x90, 0x00 }.Concat(new byte[413])).ToArray();

    public static int FreePort()
    {
        // Binding to port 0 makes the OS choose an unused loopback port. The listener is stopped
        // straight away, so the port is only likely to be free when a `MediaServer` later claims
        // it.
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        var port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        return port;
    }

    private async Task ServeAsync()
    {
        // The loop ends once `Dispose` has closed the listener, because `IsListening` is then
        // false.
        while (_listener.IsListening)
        {
            try
            {
                // After `Dispose`, the pending `GetContextAsync` throws. The first catch swallows
                // that because the listener is no longer listening.
                var context = await _listener.GetContextAsync();
                Requests++;
                context.Response.ContentType = "audio/mpeg";
                // The full length is sent up front, so the client knows the size before the chunks
                // arrive.
                context.Response.ContentLength64 = Mp3.Length;
                // Each frame is 4 header bytes plus 413 zero bytes, so 60 frames make 25,020
                // bytes. That gives 24 chunks of 1,024 bytes and a last chunk of 444. With a delay
                // set, each chunk waits once, the last one included.
                foreach (var chunk in Mp3.Chunk(1024))
                {
                    await context.Response.OutputStream.WriteAsync(chunk);
                    await context.Response.OutputStream.FlushAsync();
                    if (_chunkDelay > TimeSpan.Zero)
                        await Task.Delay(_chunkDelay);
                }
                context.Response.Close();
            }
            catch (Exception) when (!_listener.IsListening)
            {
            }
            catch (HttpListenerException)
            {
            }
        }
    }

    public void Dispose() => _listener.Close();
}
