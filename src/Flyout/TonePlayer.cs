/*
 * Plays short synthetic click tones, one for each slot picked by the key's character code modulo
 * 12. Each slot's tone is built once as an in-memory wave file and its SoundPlayer is cached, so
 * characters whose codes share a remainder play the same tone.
 */
namespace App.Flyout;

public static class TonePlayer
{
    private static readonly System.Media.SoundPlayer?[] players = new System.Media.SoundPlayer?[12];

    public static void PlayTone(char key)
    {
        int slot = key % players.Length;
        if (players[slot] is null)
        {
            // 550 samples at 22050 per second last about 25 ms.
            const int sampleCount = 550;
            var stream = new System.IO.MemoryStream();
            var writer = new System.IO.BinaryWriter(stream);
            // The header's two size fields come from sampleCount: the data size is 2 bytes per
            // sample, and the total is 36 plus the data size.
            writer.Write(1179011410);
            writer.Write(36 + sampleCount * 2);
            writer.Write(1163280727);
            writer.Write(544501094);
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(22050);
            writer.Write(44100);
            writer.Write((short)(16 / 8));
            writer.Write((short)16);
            writer.Write(1635017060);
            writer.Write(sampleCount * 2);
            // Each slot has a fixed seed, so its noise component is identical on every run.
            var random = new System.Random(77 + slot);
            for (int i = 0; i < sampleCount; i++)
            {
                double t = i / 22050.0;
                // The sine pitch rises 47 Hz per slot from 670 Hz, reaching 1187 Hz at slot 11. It
                // is mixed 65/35 with white noise, so the sample's magnitude is at most 1.
                double sample = 0.65 * Math.Sin(2 * Math.PI * (880 - 210 + slot * 47) * t) + 0.35 * (random.NextDouble() * 2 - 1);
                // The envelope ramps up over the first 1/1800 s (about 12 samples), then decays
                // exponentially. Since every factor is at most 1, the value stays within ±4900 and
                // fits a short.
                writer.Write((short)(4900 * sample * Math.Min(1, t * 1800) * Math.Exp(-220 * t)));
            }
            writer.Flush();
            // Rewinding is needed so the SoundPlayer reads the stream from the header rather than
            // from its end.
            stream.Position = 0;
            players[slot] = new System.Media.SoundPlayer(stream);
        }
        // Play returns without waiting for the tone to finish.
        players[slot]!.Play();
    }
}
