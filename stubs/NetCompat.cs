// Stand-in for .NET 5+ members that the code calls and that neither net48 nor a package serves:
// DSASignatureFormat with the ECDsa overloads taking it, ECDsa.ImportSubjectPublicKeyInfo (P-256),
// IncrementalHash.GetCurrentHash, Environment.TickCount64, FolderBrowserDialog.UseDescriptionForTitle
// and nint.Zero. Each does the work on net48's own types.
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace System.Security.Cryptography
{
	internal enum DSASignatureFormat
	{
		IeeeP1363FixedFieldConcatenation,
	}
}

internal static class NetCompat
{
	private static readonly ConditionalWeakTable<FolderBrowserDialog, object> descriptionTitles = new();

	extension(ECDsa ecdsa)
	{
		// net48's ECDsa signs and verifies in the IEEE P1363 form, the only format the code asks for.
		public bool VerifyData(byte[] data, byte[] signature, HashAlgorithmName hashAlgorithm, DSASignatureFormat format) => ecdsa.VerifyData(data, signature, hashAlgorithm);

		public bool VerifyData(ReadOnlySpan<byte> data, ReadOnlySpan<byte> signature, HashAlgorithmName hashAlgorithm, DSASignatureFormat format) => ecdsa.VerifyData(data.ToArray(), signature.ToArray(), hashAlgorithm);

		public bool VerifyHash(byte[] hash, byte[] signature, DSASignatureFormat format) => ecdsa.VerifyHash(hash, signature);

		// A P-256 SubjectPublicKeyInfo ends with the uncompressed point 04 || X || Y.
		public void ImportSubjectPublicKeyInfo(ReadOnlySpan<byte> source, out int bytesRead)
		{
			if (source.Length < 91 || source[source.Length - 65] != 0x04) throw new CryptographicException();
			byte[] point = source.Slice(source.Length - 64).ToArray();
			ecdsa.ImportParameters(new ECParameters
			{
				Curve = ECCurve.NamedCurves.nistP256,
				Q = new ECPoint { X = point.Take(32).ToArray(), Y = point.Skip(32).ToArray() },
			});
			bytesRead = source.Length;
		}
	}

	extension(IncrementalHash incrementalHash)
	{
		// Finishes a copy of the running hash state, so the hash itself goes on.
		public byte[] GetCurrentHash()
		{
			FieldInfo field = typeof(IncrementalHash).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).First(f => typeof(HashAlgorithm).IsAssignableFrom(f.FieldType));
			var copy = (HashAlgorithm)DeepCopy(field.GetValue(incrementalHash));
			copy.TransformFinalBlock(Array.Empty<byte>(), 0, 0);
			return copy.Hash;
		}
	}

	private static object DeepCopy(object value)
	{
		if (value is Array array) return array.Clone();
		object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
		for (Type type = value.GetType(); type != typeof(object); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (field.GetValue(value) is Array fieldArray) field.SetValue(copy, fieldArray.Clone());
			}
		}
		return copy;
	}

	extension(Environment)
	{
		public static long TickCount64 => Stopwatch.GetTimestamp() / (Stopwatch.Frequency / 1000);
	}

	extension(FolderBrowserDialog dialog)
	{
		public bool UseDescriptionForTitle
		{
			get => descriptionTitles.TryGetValue(dialog, out _);
			set
			{
				descriptionTitles.Remove(dialog);
				if (value) descriptionTitles.Add(dialog, true);
			}
		}
	}

	extension(nint)
	{
		public static nint Zero => IntPtr.Zero;
	}
}
