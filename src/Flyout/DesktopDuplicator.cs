/*
 * Copies a fixed rectangle of the desktop into caller memory using DXGI desktop duplication and
 * Direct3D 11. The constructor walks every adapter and its outputs through raw vtable calls until
 * it finds an attached output that fully contains the rectangle, then builds a device, a
 * duplication object and a CPU-readable staging texture for that output. Each TryCopyFrame call
 * polls for a new frame and copies the region into the staging texture when the image changed. It
 * then maps that texture and writes its rows to the destination, also updating the cursor state.
 * Dispose releases the four native objects the instance owns.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace App.Flyout;

internal sealed class DesktopDuplicator : IDisposable
{
    /// <summary>
    /// Plain structs whose field order mirrors the native layouts they are marshalled from, so
    /// fields must not be reordered or removed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct OutputDescriptor
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DeviceName;

        public int Left;

        public int Top;

        public int Right;

        public int Bottom;

        public int AttachedToDesktop;

        public int Rotation;

        public nint Monitor;
    }

    private struct FrameInfo
    {
        public long LastPresentTime;

        public long LastMouseUpdateTime;

        public uint AccumulatedFrames;

        public int RectsCoalesced;

        public int ProtectedContentMaskedOut;

        public int PointerX;

        public int PointerY;

        public int PointerVisible;

        public uint TotalMetadataBufferSize;

        public uint PointerShapeBufferSize;
    }

    private struct MappedSubresource
    {
        public nint Data;

        public uint RowPitch;

        public uint DepthPitch;
    }

    private struct Texture2DDescription
    {
        public uint Width;

        public uint Height;

        public uint MipLevels;

        public uint ArraySize;

        public uint Format;

        public uint SampleCount;

        public uint SampleQuality;

        public uint Usage;

        public uint BindFlags;

        public uint CpuAccessFlags;

        public uint MiscFlags;
    }

    private struct Box
    {
        public uint Left;

        public uint Top;

        public uint Front;

        public uint Right;

        public uint Bottom;

        public uint Back;
    }

    /// <summary>
    /// Delegate shapes for native vtable entries; each first parameter is the object's own pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int GetDescDelegate(nint p0, out OutputDescriptor p1);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int CreateTexture2DDelegate(nint p0, ref Texture2DDescription p1, nint p2, out nint p3);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int ReleaseFrameDelegate(nint p0);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int MapResourceDelegate(nint p0, nint p1, uint p2, int p3, uint p4, out MappedSubresource p5);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int EnumChildDelegate(nint p0, uint p1, out nint p2);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int DuplicateOutputDelegate(nint p0, nint p1, out nint p2);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int AcquireNextFrameDelegate(nint p0, uint p1, out FrameInfo p2, out nint p3);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate void CopySubresourceRegionDelegate(nint p0, nint p1, uint p2, uint p3, uint p4, uint p5, nint p6, uint p7, ref Box p8);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate void UnmapResourceDelegate(nint p0, nint p1, uint p2);

    [DllImport("dxgi.dll", EntryPoint = "CreateDXGIFactory1")]
    private static extern int CreateDXGIFactory1(ref Guid p0, out nint p1);

    [DllImport("d3d11.dll", EntryPoint = "D3D11CreateDevice")]
    private static extern int D3D11CreateDevice(nint p0, int p1, nint p2, uint p3, nint p4, uint p5, uint p6, out nint p7, out uint p8, out nint p9);

    [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
    private static extern void CopyMemory(nint p0, nint p1, nuint p2);

    /// <summary>
    /// Negative HRESULTs compared directly: not-found ends an enumeration loop, wait-timeout means
    /// no new frame arrived.
    /// </summary>
    private const int DxgiErrorNotFound = -2005270526;

    private const int DxgiErrorWaitTimeout = -2005270489;

    /// <summary>
    /// Native object pointers owned by this instance, released and zeroed by Dispose.
    /// </summary>
    private nint device;

    private nint context;

    private nint duplication;

    private nint stagingTexture;

    /// <summary>
    /// Region to copy, in the chosen output's own coordinates; Front stays 0 and Back is 1.
    /// </summary>
    private Box sourceBox;

    private readonly int width;

    private readonly int height;

    /// <summary>
    /// Desktop position of the chosen output, added to pointer coordinates to make them
    /// desktop-relative.
    /// </summary>
    private int outputLeft;

    private int outputTop;

    /// <summary>
    /// True once the staging texture holds at least one copied image, so later calls can reuse it
    /// when nothing new arrived.
    /// </summary>
    private bool hasFrame;

    /// <summary>
    /// Cursor fields change only when a frame reports a mouse update and otherwise keep their last
    /// values.
    /// </summary>
    private bool cursorVisible;

    private Point cursorPosition;

    public bool GetCursorVisible()
    {
        return cursorVisible;
    }

    private void SetCursorVisible(bool value)
    {
        cursorVisible = value;
    }

    public Point GetCursorPosition()
    {
        return cursorPosition;
    }

    private void SetCursorPosition(Point value)
    {
        cursorPosition = value;
    }

    /// <summary>
    /// Treats any negative result as failure and turns it into a managed exception.
    /// </summary>
    private static void ThrowIfFailed(int hr)
    {
        if (hr < 0)
        {
            Marshal.ThrowExceptionForHR(hr);
        }
    }

    /// <summary>
    /// Zero pointers are skipped, which lets Dispose run on a partly built instance or run twice.
    /// </summary>
    private static void SafeRelease(nint comObject)
    {
        if (comObject != IntPtr.Zero)
        {
            Marshal.Release(comObject);
        }
    }

    /// <summary>
    /// Reads the vtable pointer stored at the start of the object, then the entry at slot times
    /// pointer size; slot 12 on a 64-bit process is byte offset 96.
    /// </summary>
    private static TDelegate GetVtableMethod<TDelegate>(nint comObject, int slot) where TDelegate : class
    {
        return (TDelegate)(object)Marshal.GetDelegateForFunctionPointer(Marshal.ReadIntPtr(Marshal.ReadIntPtr(comObject), slot * IntPtr.Size), typeof(TDelegate));
    }

    public DesktopDuplicator(Rectangle area)
    {
        width = area.Width;
        height = area.Height;
        // The factory is only needed while searching, so the outer finally releases it on success
        // and failure alike.
        nint factory = IntPtr.Zero;
        try
        {
            Guid factoryId = new Guid(Resources.LazyStringTable.GetString69());
            ThrowIfFailed(CreateDXGIFactory1(ref factoryId, out factory));
            uint adapterIndex = 0u;
            while (true)
            {
                nint adapter;
                // Adapters are enumerated by index from zero until the not-found result; any other
                // failure throws.
                int hr = GetVtableMethod<EnumChildDelegate>(factory, 12).Invoke(factory, adapterIndex, out adapter);
                if (hr == DxgiErrorNotFound)
                {
                    break;
                }

                ThrowIfFailed(hr);
                try
                {
                    uint outputIndex = 0u;
                    while (true)
                    {
                        nint output;
                        hr = GetVtableMethod<EnumChildDelegate>(adapter, 7).Invoke(adapter, outputIndex, out output);
                        if (hr == DxgiErrorNotFound)
                        {
                            break;
                        }

                        ThrowIfFailed(hr);
                        try
                        {
                            OutputDescriptor desc;
                            ThrowIfFailed(GetVtableMethod<GetDescDelegate>(output, 7).Invoke(output, out desc));
                            // The area must lie wholly inside one output attached to the desktop;
                            // a rectangle spanning two outputs matches none and ends at the
                            // exception below.
                            if (desc.AttachedToDesktop != 0 && area.Left >= desc.Left && area.Top >= desc.Top && area.Right <= desc.Right && area.Bottom <= desc.Bottom)
                            {
                                if (desc.Rotation > 1)
                                {
                                    throw new NotSupportedException(Resources.LazyStringTable.GetString70());
                                }

                                // Rotated outputs with a rotation value above 1 are rejected
                                // before this point, so no device is created for them.
                                InitializeDuplication(adapter, output);
                                outputLeft = desc.Left;
                                outputTop = desc.Top;
                                // Example: area (1930, 100) sized 800×600 on an output whose left
                                // is 1920 and top is 0 gives Left 10, Top 100, Right 810, Bottom
                                // 700.
                                sourceBox = new Box
                                {
                                    Left = (uint)(area.Left - outputLeft),
                                    Top = (uint)(area.Top - outputTop),
                                    Right = (uint)(area.Right - outputLeft),
                                    Bottom = (uint)(area.Bottom - outputTop),
                                    Back = 1u
                                };
                                // Returning inside the try blocks still runs both finally blocks,
                                // releasing the matched output and adapter after setup.
                                return;
                            }
                        }
                        finally
                        {
                            SafeRelease(output);
                        }

                        outputIndex++;
                    }
                }
                finally
                {
                    SafeRelease(adapter);
                }

                adapterIndex++;
            }

            // Reached only after every adapter and output was tried without a match.
            throw new NotSupportedException(Resources.LazyStringTable.GetString71());
        }
        catch
        {
            // Releases whatever InitializeDuplication had already created before the exception is
            // rethrown to the caller.
            Dispose();
            throw;
        }
        finally
        {
            SafeRelease(factory);
        }
    }

    private void InitializeDuplication(nint adapter, nint output)
    {
        // Creates the device and immediate context on the matched adapter; both are stored in
        // fields and outlive this method.
        ThrowIfFailed(D3D11CreateDevice(adapter, 0, IntPtr.Zero, 32u, IntPtr.Zero, 0u, 7u, out device, out var featureLevel, out context));
        Guid output1Id = new Guid(Resources.LazyStringTable.GetString72());
        nint output1 = IntPtr.Zero;
        try
        {
            ThrowIfFailed(Marshal.QueryInterface(output, ref output1Id, out output1));
            // Duplication is requested through a second interface queried from the output, which
            // is released again once the duplication object exists.
            ThrowIfFailed(GetVtableMethod<DuplicateOutputDelegate>(output1, 22).Invoke(output1, device, out duplication));
        }
        finally
        {
            SafeRelease(output1);
        }
        // Staging texture sized to the captured area rather than the whole output, so copies land
        // at its origin and rows can be read back by the CPU.
        Texture2DDescription textureDesc = new Texture2DDescription
        {
            Width = (uint)width,
            Height = (uint)height,
            MipLevels = 1u,
            ArraySize = 1u,
            Format = 87u,
            SampleCount = 1u,
            Usage = 3u,
            CpuAccessFlags = 131072u
        };
        ThrowIfFailed(GetVtableMethod<CreateTexture2DDelegate>(device, 5).Invoke(device, ref textureDesc, IntPtr.Zero, out stagingTexture));
    }

    /// <summary>
    /// Destination must hold at least width × height × 4 bytes. Returns false only while no frame
    /// has ever been copied; otherwise it writes the latest image, which may be unchanged since the
    /// last call.
    /// </summary>
    public bool TryCopyFrame(nint destination)
    {
        FrameInfo frameInfo;
        nint resource;
        MappedSubresource mapped;
        // A zero wait time makes this a poll: when no frame is ready the timeout result skips
        // straight to reading the staging texture.
        int hr = GetVtableMethod<AcquireNextFrameDelegate>(duplication, 8).Invoke(duplication, 0u, out frameInfo, out resource);
        if (hr != DxgiErrorWaitTimeout)
        {
            ThrowIfFailed(hr);
            try
            {
                // A zero mouse update time means the pointer data in this frame carries nothing
                // new.
                if (frameInfo.LastMouseUpdateTime != 0)
                {
                    SetCursorVisible(frameInfo.PointerVisible != 0);
                    SetCursorPosition(new Point(frameInfo.PointerX + outputLeft, frameInfo.PointerY + outputTop));
                }

                // The first acquired frame is always copied; later ones only when they report a
                // new present time.
                if (!hasFrame || frameInfo.LastPresentTime != 0)
                {
                    Guid textureId = new Guid(Resources.LazyStringTable.GetString73());
                    nint texture = IntPtr.Zero;
                    try
                    {
                        ThrowIfFailed(Marshal.QueryInterface(resource, ref textureId, out texture));
                        // Copies just sourceBox from the desktop image into the staging texture at
                        // (0, 0).
                        GetVtableMethod<CopySubresourceRegionDelegate>(context, 46).Invoke(context, stagingTexture, 0u, 0u, 0u, 0u, texture, 0u, ref sourceBox);
                        hasFrame = true;
                    }
                    finally
                    {
                        SafeRelease(texture);
                    }
                }
            }
            finally
            {
                SafeRelease(resource);
                // The frame must be released before the next acquire; this runs even if the copy
                // threw.
                ThrowIfFailed(GetVtableMethod<ReleaseFrameDelegate>(duplication, 14).Invoke(duplication));
            }
        }

        // With no copied image yet, the staging texture holds nothing worth mapping.
        if (!hasFrame)
        {
            return false;
        }
        // Maps the staging texture for CPU reading; the finally below unmaps it even if a copy
        // fails.
        ThrowIfFailed(GetVtableMethod<MapResourceDelegate>(context, 14).Invoke(context, stagingTexture, 0u, 1, 0u, out mapped));
        try
        {
            // Four bytes per pixel are assumed, so an 800-pixel row is 3200 bytes.
            int rowBytes = width * 4;
            // When the mapped pitch equals the tight row size the whole image is contiguous and
            // one copy suffices.
            if (mapped.RowPitch == rowBytes)
            {
                CopyMemory(destination, mapped.Data, (nuint)(uint)(rowBytes * height));
            }
            else
            {
                // Padded rows are copied one by one: with rowBytes 3200 and RowPitch 3328, row r
                // reads at Data + r×3328 and writes at destination + r×3200.
                for (int row = 0; row < height; row++)
                {
                    CopyMemory(IntPtr.Add(destination, row * rowBytes), IntPtr.Add(mapped.Data, row * (int)mapped.RowPitch), (nuint)(uint)rowBytes);
                }
            }
        }
        finally
        {
            GetVtableMethod<UnmapResourceDelegate>(context, 15).Invoke(context, stagingTexture, 0u);
        }

        return true;
    }

    /// <summary>
    /// Zeroing each field after release keeps a second Dispose from releasing the same object
    /// again.
    /// </summary>
    public void Dispose()
    {
        SafeRelease(stagingTexture);
        stagingTexture = IntPtr.Zero;
        SafeRelease(duplication);
        duplication = IntPtr.Zero;
        SafeRelease(context);
        context = IntPtr.Zero;
        SafeRelease(device);
        device = IntPtr.Zero;
    }
}
