/*
 * Plays embedded WAV resources using per-channel enabled and volume settings: click sounds for the
 * primary and secondary channels, and a looping beep that stops once calls stop arriving.
 * ApplySettings copies the three channel settings from AppSettings and stops any loop. The play
 * methods read those settings, stop the loop and fetch a player through GetPlayer. GetPlayer reads
 * a manifest resource, scales its 16-bit PCM samples with ScaleWav when volume is below 100, and
 * caches the loaded player per resource name and volume. StartLooping, StopLooping and
 * ApplySettings share the static loop state in loopPlayer, loopTimer and isLooping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using App.Flyout;

namespace App.Settings;

/// <summary>Lecture des sons : clics de sélection et de poursuite,
/// et un bip qui boucle jusqu'à un court délai inactif.</summary>
static class SoundPlayback {
    public enum SoundChannel { Primary, Secondary, Looping }

    /// <summary>
    /// Every channel starts enabled at full volume until ApplySettings replaces the values; a
    /// volume of 0 or less means silent.
    /// </summary>
    static readonly Dictionary<SoundChannel, (bool Activé, int Volume)> channelSettings = new() {
        [SoundChannel.Primary] = (true, 100), [SoundChannel.Secondary] = (true, 100), [SoundChannel.Looping] = (true, 100)
    };
    /// <summary>
    /// The key combines resource name, separator and clamped volume, so each volume level keeps its
    /// own pre-scaled player.
    /// </summary>
    static readonly Dictionary<string, SoundPlayer> playerCache = new();
    static SoundPlayer? loopPlayer;
    static System.Windows.Forms.Timer? loopTimer;
    static bool isLooping;

    public static void ApplySettings(AppSettings settings)
    {
        channelSettings[SoundChannel.Primary] = (settings.GetPrimarySoundEnabled(), settings.GetPrimarySoundVolume());
        channelSettings[SoundChannel.Secondary] = (settings.GetSecondarySoundEnabled(), settings.GetSecondarySoundVolume());
        channelSettings[SoundChannel.Looping] = (settings.GetLoopSoundEnabled(), settings.GetLoopSoundVolume());
        StopLooping();
        // Clearing loopPlayer makes the next StartLooping fetch a player at the newly applied loop
        // volume.
        loopPlayer = null;
    }

    /// <summary>Joue le son de sélection (clic 1).</summary>
    public static void PlayPrimary() => PlayChannel(SoundChannel.Primary);

    /// <summary>Joue le son de poursuite continue (clic 2).</summary>
    public static void PlaySecondary() => PlayChannel(SoundChannel.Secondary);

    static void PlayChannel(SoundChannel channel)
    {
        var (enabled, volume) = channelSettings[channel];
        if (!enabled || volume <= 0) return;
        // A click cuts off any running loop, so the two never overlap.
        StopLooping();
        try
        {
            GetPlayer(Resources.LazyStringTable.GetClickSoundName(), volume)?.Play();
        }
        catch
        {
            // Lecture audio best-effort : un périphérique indisponible ne doit pas planter
        }
    }

    /// <summary>Démarre le bip en boucle, arrêté après un délai inactif.</summary>
    public static void StartLooping()
    {
        var (enabled, volume) = channelSettings[SoundChannel.Looping];
        if (!enabled || volume <= 0) return;
        try
        {
            if (loopTimer == null)
            {
                loopTimer = new System.Windows.Forms.Timer { Interval = 140 };
                loopTimer.Tick += (_, _) => StopLooping();
            }
            if (!isLooping)
            {
                loopPlayer ??= GetPlayer(Resources.LazyStringTable.GetLoopSoundName(), volume);
                loopPlayer?.PlayLooping();
                isLooping = true;
            }
            // Restarting the 140 ms timer on every call keeps the beep going while calls keep
            // arriving; once 140 ms pass with no call, the tick calls StopLooping.
            loopTimer.Stop();
            loopTimer.Start();
        }
        catch
        {
            // Lecture audio best-effort : un périphérique indisponible ne doit pas planter
        }
    }

    /// <summary>Arrête le bip en cours.</summary>
    public static void StopLooping()
    {
        loopTimer?.Stop();
        // isLooping keeps a second StopLooping from stopping the player again, while the timer is
        // stopped regardless.
        if (!isLooping) return;
        isLooping = false;
        try
        {
            loopPlayer?.Stop();
        }
        catch
        {
            // Lecture audio best-effort : un périphérique indisponible ne doit pas planter
        }
    }

    /// <summary>
    /// Plays a channel at an explicit volume and ignores the enabled flags in channelSettings; the
    /// looping channel plays for about 900 ms on its own one-shot timer rather than the shared loop
    /// state.
    /// </summary>
    public static void PlayChannelAt(SoundChannel channel, int volume)
    {
        if (volume <= 0) return;
        StopLooping();
        try
        {
            if (channel != SoundChannel.Looping)
            {
                GetPlayer(Resources.LazyStringTable.GetClickSoundName(), volume)?.Play();
                return;
            }
            // Bip : jouer en boucle, puis arrêter après un court délai
            var player = GetPlayer(Resources.LazyStringTable.GetLoopSoundName(), volume);
            player?.PlayLooping();
            var fadeTimer = new System.Windows.Forms.Timer { Interval = 900 };
            fadeTimer.Tick += (sender, e) =>
            {
                // The timer stops and disposes itself on its first tick, so it fires only once.
                fadeTimer.Stop();
                fadeTimer.Dispose();
                try
                {
                    player?.Stop();
                }
                catch
                {
                    // Arrêt audio best-effort
                }
            };
            fadeTimer.Start();
        }
        catch
        {
            // Lecture audio best-effort : un périphérique indisponible ne doit pas planter
        }
    }

    static SoundPlayer? GetPlayer(string resourceName, int volume)
    {
        // Clamping comes first, so volumes 150 and 100 share one cache entry and skip scaling.
        volume = Math.Max(0, Math.Min(100, volume));
        string key = resourceName + Resources.LazyStringTable.GetKeySeparator() + volume;
        if (playerCache.TryGetValue(key, out var cached)) return cached;
        byte[]? data = ReadResource(resourceName);
        if (data == null) return null;
        // For example, volume 40 multiplies every sample by 0.4.
        if (volume < 100) data = ScaleWav(data, volume / 100.0);
        var p = new SoundPlayer(new MemoryStream(data));
        p.Load();
        playerCache[key] = p;
        return p;
    }

    static byte[]? ReadResource(string resourceName)
    {
        using var resource = typeof(SoundPlayback).Assembly
            .GetManifestResourceStream(resourceName);
        // A missing resource yields null, which GetPlayer passes on, so the caller's ?.Play() does
        // nothing.
        if (resource == null) return null;
        using MemoryStream memoryStream = new();
        resource.CopyTo(memoryStream);
        return memoryStream.ToArray();
    }

    /// <summary>Met un fichier WAV à l'échelle en modifiant l'amplitude de ses échantillons PCM 16 bits.</summary>
    static byte[] ScaleWav(byte[] wav, double factor)
    {
        try
        {
            // Input too short for a WAV header, or not RIFF, comes back unchanged; the chunk scan
            // starts at offset 12, after the RIFF header.
            if (wav.Length < 44 || BitConverter.ToInt32(wav, 0) != 0x46464952) return wav; // "RIFF"
            int bitsPerSample = 0, audioFormat = 0;
            int offset = 12;
            while (offset + 8 <= wav.Length)
            {
                string chunkId = System.Text.Encoding.ASCII.GetString(wav, offset, 4);
                int chunkSize = BitConverter.ToInt32(wav, offset + 4);
                int dataStart = offset + 8;
                // A negative or oversized chunk size is cut to the bytes remaining, so reads stay
                // inside the array.
                if (chunkSize < 0 || dataStart + chunkSize > wav.Length) chunkSize = wav.Length - dataStart;
                if (chunkId == Resources.LazyStringTable.GetFormatChunkId())
                {
                    audioFormat = BitConverter.ToInt16(wav, dataStart);
                    // In the format chunk, the audio format sits at offset 0 and bits per sample
                    // at offset 14.
                    bitsPerSample = BitConverter.ToInt16(wav, dataStart + 14);
                }
                else if (chunkId == Resources.LazyStringTable.GetDataChunkId())
                {
                    // Only 16-bit PCM (format 1) is scaled; a data chunk seen before any format
                    // chunk also returns the input, since both values are still 0.
                    if (audioFormat != 1 || bitsPerSample != 16) return wav;
                    // Scaling a clone leaves the cached resource bytes passed in untouched.
                    var copy = (byte[])wav.Clone();
                    for (int i = dataStart; i + 1 < dataStart + chunkSize; i += 2)
                    {
                        // Sample 1000 at factor 0.5 becomes 500, clamped to the short range and
                        // written back little-endian as bytes 0xF4, 0x01.
                        int scaled = (int)(BitConverter.ToInt16(copy, i) * factor);
                        short sample = (short)Math.Max(-32768, Math.Min(32767, scaled));
                        copy[i] = (byte)(sample & 0xFF);
                        copy[i + 1] = (byte)((sample >> 8) & 0xFF);
                    }
                    return copy;
                }
                // Chunks are padded to even length, so a 5-byte chunk starting at dataStart 20
                // puts the next chunk at 26.
                offset = dataStart + chunkSize + (chunkSize & 1);
            }
        }
        catch (Exception ex)
        {
            // A malformed file is logged and then played unscaled.
            Logger.LogError(Resources.LazyStringTable.GetScaleErrorPrefix() + ex.Message);
        }
        return wav;
    }
}
