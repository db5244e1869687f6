/*
 * Captures frames from a Windows video capture device through Media Foundation and exposes the
 * latest frame, optionally mirrored, rotated and cropped, as a Bitmap or painted onto a device
 * context. StartCapture runs CaptureLoop on a background thread. CaptureLoop enumerates devices,
 * orders them with OrderDevices and starts ProbeDevice on a worker thread for each one until a
 * device delivers a frame; that worker then keeps reading samples into frameBuffer. Frame data,
 * frame size, view settings and region are shared under syncRoot, and each FrameRequest carries
 * the handshake flags between the loop and its worker. COM methods are called by reading raw
 * vtable slots through GetMethod instead of through interop interfaces.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Resources;

namespace App.Flyout
{
    /// <summary>
    /// Windows-native video capture through the Media Foundation source reader.
    /// </summary>
    public sealed class CameraGrabber : IDisposable
    {
        /// <summary>
        /// Guards the frame fields, the crop, rotation and mirror settings, region, workingDevice
        /// and the output cache; the probe worker writes under it and the public getters read under
        /// it.
        /// </summary>
        private readonly object syncRoot = new object();
        private Thread captureThread;
        /// <summary>
        /// Volatile because StopCapture sets it from the caller's thread, while CaptureLoop and
        /// ProbeDevice poll it without taking a lock.
        /// </summary>
        private volatile bool stopRequested;
        /// <summary>
        /// Latest frame as width*height*4 bytes; rows are in bottom-up order when bottomUp is true.
        /// It is replaced only when the frame size changes.
        /// </summary>
        private byte[] frameBuffer;
        private int frameWidth, frameHeight;
        /// <summary>
        /// Starts true but is overwritten from the negotiated stride sign each time frameBuffer is
        /// allocated. CreateHeader and GetOutputFrame both read it to get the row order right.
        /// </summary>
        private bool bottomUp = true;
        /// <summary>
        /// Counts copied frames; zero means no frame yet, and GetOutputFrame also uses it as half
        /// of the cache key.
        /// </summary>
        private long frameCount;
        /// <summary>
        /// Destination rectangle for DrawToDeviceContext, in the same coordinate space as the
        /// bounds passed there.
        /// </summary>
        private Rectangle region;
        /// <summary>
        /// Changed only in 90-degree steps modulo 360, so it stays 0, 90, 180 or 270, the cases
        /// GetOutputFrame handles.
        /// </summary>
        private int rotation;
        /// <summary>
        /// Crop margins as percentages of the rotated frame; SetCrop keeps each one in 0..85 and
        /// each opposite pair at most 90.
        /// </summary>
        private int cropLeft, cropTop, cropRight, cropBottom;
        /// <summary>
        /// Cached transformed frame, always top-down, valid while outputFrameCount and
        /// outputSettingsVersion equal frameCount and settingsVersion.
        /// </summary>
        private byte[] outputBuffer;
        private int outputWidth, outputHeight;
        private long outputFrameCount = -1;
        /// <summary>
        /// Bumped on every effective change to mirror, rotation or crop so the cached output is
        /// rebuilt on the next draw.
        /// </summary>
        private long settingsVersion;
        private long outputSettingsVersion = -1;
        private string lastError;
        private bool mirrored;
        /// <summary>
        /// Friendly name that CaptureLoop tries first; it is read only when the loop starts, so
        /// later changes affect the next capture run.
        /// </summary>
        private string preferredDevice;
        /// <summary>
        /// Name of the device whose probe produced a frame; WorkingDevice substitutes a
        /// string-table value while it is null.
        /// </summary>
        private string workingDevice;
        /// <summary>
        /// Wait for the first frame from every candidate except the last, which gets
        /// LastProbeTimeoutMs; with three devices the waits are 6, 6 and 20 seconds.
        /// </summary>
        private const int ProbeTimeoutMs = 6000;
        private const int LastProbeTimeoutMs = 20000;
        /// <summary>
        /// Handshake for one probe. The worker sets frameReady after the first full frame and sets
        /// finished as the last step of its cleanup, while CancelRequest sets cancelled.
        /// sourceHandle is published and cleared under syncLock so that the canceller and the
        /// worker do not both shut down the same source.
        /// </summary>
        private sealed class FrameRequest
        {
            public IntPtr activateHandle;
            public string deviceName;
            public IntPtr sourceHandle;
            public volatile bool cancelled;
            public volatile bool frameReady;
            public volatile bool finished;
            /// <summary>
            /// Base-exception message from a failed probe; it stays null when the failure happened
            /// during stop or cancel.
            /// </summary>
            public string errorMessage;
            public readonly object syncLock = new object();
        }

        /// <summary>
        /// Parsed once during type initialization; a string that is not a valid GUID makes the
        /// first use of the class fail.
        /// </summary>
        private static readonly Guid DeviceSourceTypeKey = new Guid(LazyStringTable.GetString122());
        private static readonly Guid VideoCaptureSourceValue = new Guid(LazyStringTable.GetString123());
        private static readonly Guid MediaSourceInterfaceId = new Guid(LazyStringTable.GetString124());
        private static readonly Guid ProcessingKey = new Guid(LazyStringTable.GetString125());
        private static readonly Guid MajorTypeKey = new Guid(LazyStringTable.GetString126());
        private static readonly Guid SubtypeKey = new Guid(LazyStringTable.GetString127());
        private static readonly Guid VideoMajorType = new Guid(LazyStringTable.GetString128());
        private static readonly Guid Rgb32Subtype = new Guid(LazyStringTable.GetString129());
        private static readonly Guid FrameSizeKey = new Guid(LazyStringTable.GetString130());
        private static readonly Guid DefaultStrideKey = new Guid(LazyStringTable.GetString131());
        private static readonly Guid FriendlyNameKey = new Guid(LazyStringTable.GetString132());
        private static readonly Guid AdvancedProcessingKey = new Guid(LazyStringTable.GetString133());
        /// <summary>
        /// Read by each probe: 0 sets ProcessingKey on the reader attributes and any other value
        /// sets AdvancedProcessingKey. The value 2 also skips native-format scoring. The value is
        /// written to the log as well.
        /// </summary>
        public static int subtypeSelector = 1;

        /// <summary>
        /// Each returns an HRESULT that the callers pass to Check wherever a failure should abort
        /// the current operation.
        /// </summary>
        [DllImport("mfplat.dll")] private static extern int MFStartup(int version, int flags);
        [DllImport("mfplat.dll")] private static extern int MFShutdown();
        [DllImport("mfplat.dll")] private static extern int MFCreateAttributes(out IntPtr attributes, int initialSize);
        [DllImport("mfplat.dll")] private static extern int MFCreateMediaType(out IntPtr mediaType);
        [DllImport("mf.dll")] private static extern int MFEnumDeviceSources(IntPtr attributes, out IntPtr devices, out int count);
        [DllImport("mfreadwrite.dll")] private static extern int MFCreateSourceReaderFromMediaSource(IntPtr source, IntPtr attributes, out IntPtr reader);

        /// <summary>
        /// The managed pixel array is marshalled for the duration of the call; the header describes
        /// its width, height sign and bit depth.
        /// </summary>
        [DllImport("gdi32.dll")] private static extern int StretchDIBits(IntPtr hdc, int destX, int destY, int destWidth, int destHeight, int srcX, int srcY, int srcWidth, int srcHeight, [In]byte[] bits, ref BitmapInfoHeader header, uint usage, uint rop);
        [DllImport("gdi32.dll")] private static extern int SetStretchBltMode(IntPtr hdc, int mode);
        [DllImport("gdi32.dll")] private static extern bool GdiFlush();

        /// <summary>
        /// Sequential 40-byte layout that matches GDI's BITMAPINFOHEADER. The sign of Height
        /// selects the row order: positive is bottom-up and negative is top-down.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct BitmapInfoHeader
        {
            public uint Size;
            public int Width;
            public int Height;
            public ushort Planes;
            public ushort BitCount;
            public uint Compression;
            public uint SizeImage;
            public int XPelsPerMeter, YPelsPerMeter;
            public uint ClrUsed;
            public uint ClrImportant;
        }

        /// <summary>
        /// Each delegate receives the COM object pointer as its first argument and uses StdCall;
        /// ref Guid and out parameters are passed as pointers to the native method.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int SetGuidDelegate(IntPtr self, ref Guid key, ref Guid value);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int SetUInt32Delegate(IntPtr self, ref Guid key, int value);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int GetUInt32Delegate(IntPtr self, ref Guid key, out int value);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int GetUInt64Delegate(IntPtr self, ref Guid key, out long value);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int GetServiceDelegate(IntPtr self, ref Guid interfaceId, out IntPtr result);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int SetCurrentMediaTypeDelegate(IntPtr self, int streamIndex, IntPtr reserved, IntPtr mediaType);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int GetCurrentMediaTypeDelegate(IntPtr self, int streamIndex, out IntPtr mediaType);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int GetNativeMediaTypeDelegate(IntPtr self, int streamIndex, int typeIndex, out IntPtr mediaType);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int ReadSampleDelegate(IntPtr self, int streamIndex, int controlFlags, out int actualStreamIndex, out int streamFlags, out long timestamp, out IntPtr sample);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int GetContiguousBufferDelegate(IntPtr self, out IntPtr buffer);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int LockBufferDelegate(IntPtr self, out IntPtr data, out int maxLength, out int currentLength);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int UnlockBufferDelegate(IntPtr self);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int GetAllocatedStringDelegate(IntPtr self, ref Guid key, out IntPtr value, out int length);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int ShutdownDelegate(IntPtr self);
        /// <summary>
        /// Passed as the stream index to every source reader call in ProbeDevice.
        /// </summary>
        private const int FirstVideoStream = -4;

        /// <summary>
        /// Reads the vtable pointer from the object's first pointer-sized field, then the function
        /// pointer at the given slot (slot 24 on a 64-bit process is byte offset 192), and wraps it
        /// in T. There is no QueryInterface, so the slot must belong to the interface that the
        /// pointer already is.
        /// </summary>
        private static T GetMethod<T>(IntPtr comObject, int slot) where T : class
        {
            var pointer = System.Runtime.InteropServices.Marshal.ReadIntPtr(System.Runtime.InteropServices.Marshal.ReadIntPtr(comObject), slot * IntPtr.Size);
            return System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(pointer, typeof(T)) as T;
        }

        /// <summary>
        /// Negative HRESULTs are failures and become managed exceptions; zero and positive success
        /// codes pass through.
        /// </summary>
        private static void Check(int hr)
        {
            if (hr < 0) System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
        }

        /// <summary>
        /// Drops one COM reference and zeroes the variable, so the repeated calls in finally blocks
        /// do nothing the second time.
        /// </summary>
        private static void SafeRelease(ref IntPtr pointer)
        {
            if (pointer != IntPtr.Zero)
            {
                Marshal.Release(pointer);
                pointer = IntPtr.Zero;
            }
        }

        public string GetLastError()
        {
            return this.lastError;
        }

        private void SetLastError(string message)
        {
            this.lastError = message;
        }

        /// <summary>
        /// True only after a probe worker has copied at least one complete frame.
        /// </summary>
        public bool HasFrame()
        {
            lock (syncRoot) return frameBuffer != null && frameCount > 0;
        }
        public int Width() { lock (syncRoot) return frameWidth; }
        public int Height() { lock (syncRoot) return frameHeight; }
        public long FrameCount() { lock (syncRoot) return frameCount; }
        public int Rotation() { lock (syncRoot) return rotation; }
        public int CropLeft() { lock (syncRoot) return cropLeft; }
        public int CropRight() { lock (syncRoot) return cropRight; }
        public int CropTop() { lock (syncRoot) return cropTop; }
        public int CropBottom() { lock (syncRoot) return cropBottom; }
        /// <summary>
        /// Each property computes both dimensions under the lock but returns only one, so a width
        /// and height read in two calls can come from different settings.
        /// </summary>
        public int OutputWidth() { lock (syncRoot) { int width, height; this.ComputeOutputSize(out width, out height); return width; } }
        public int OutputHeight() { lock (syncRoot) { int width, height; this.ComputeOutputSize(out width, out height); return height; } }
        public bool IsMirrored() { lock (syncRoot) return mirrored; }
        /// <summary>
        /// The version is bumped only when the value actually changes, so setting the same value
        /// keeps the cached output.
        /// </summary>
        public void SetMirrored(bool value) { lock (syncRoot) { if (mirrored != value) { mirrored = value; settingsVersion++; } } }
        public void RotateClockwise() { lock (syncRoot) { rotation = (rotation + 90) % 360; settingsVersion++; } }
        /// <summary>
        /// Adding 270 instead of subtracting 90 keeps the value non-negative: 0 becomes 270, and 90
        /// becomes 0.
        /// </summary>
        public void RotateCounterClockwise() { lock (syncRoot) { rotation = (rotation + 270) % 360; settingsVersion++; } }
        /// <summary>
        /// Clamps each side to 0..85, then shortens right and bottom so that each opposite pair
        /// totals at most 90, which always leaves at least 10% of each axis. For example, left 60
        /// and right 50 become left 60 and right 30. An unchanged result returns without bumping
        /// settingsVersion.
        /// </summary>
        public void SetCrop(int left, int top, int right, int bottom)
        {
            lock (syncRoot)
            {
                left = Math.Max(0, Math.Min(85, left)); right = Math.Max(0, Math.Min(85, right));
                top = Math.Max(0, Math.Min(85, top)); bottom = Math.Max(0, Math.Min(85, bottom));
                if (left + right > 90) right = 90 - left;
                if (top + bottom > 90) bottom = 90 - top;
                if (cropLeft == left && cropTop == top && cropRight == right && cropBottom == bottom) return;
                cropLeft = left; cropTop = top; cropRight = right; cropBottom = bottom; settingsVersion++;
            }
        }

        /// <summary>
        /// The caller must hold syncRoot. 90 and 270 swap the axes before cropping, and each margin
        /// is truncated separately through long arithmetic. For a 1280x720 frame at 90 degrees with
        /// left 10 and right 5, the width is 720-72-36=612. Math.Max keeps a zero-size frame from
        /// yielding 0.
        /// </summary>
        private void ComputeOutputSize(out int width, out int height)
        {
            int rotatedWidth = rotation % 180 == 0 ? frameWidth : frameHeight;
            int rotatedHeight = rotation % 180 == 0 ? frameHeight : frameWidth;
            width = Math.Max(1, rotatedWidth - (int)((long)rotatedWidth * cropLeft / 100) - (int)((long)rotatedWidth * cropRight / 100));
            height = Math.Max(1, rotatedHeight - (int)((long)rotatedHeight * cropTop / 100) - (int)((long)rotatedHeight * cropBottom / 100));
        }

        public Rectangle GetRegion()
        {
            lock (syncRoot) return region;
        }

        public void SetRegion(Rectangle value)
        {
            lock (syncRoot) region = value;
        }

        private readonly Stopwatch logClock = new Stopwatch();
        private readonly StringBuilder log = new StringBuilder();

        /// <summary>
        /// Does nothing while captureThread is set, and nothing in this class clears that field, so
        /// only the first call starts a thread. The loop runs in the multithreaded apartment, like
        /// the probe workers it starts.
        /// </summary>
        public void StartCapture()
        {
            if (captureThread != null) return;
            stopRequested = false;
            captureThread = new Thread(CaptureLoop);
            captureThread.SetApartmentState(ApartmentState.MTA);
            captureThread.IsBackground = true;
            captureThread.Name = LazyStringTable.GetString74();
            captureThread.Start();
        }

        /// <summary>
        /// Waits at most 650 ms and skips the join when called from the capture thread itself,
        /// which would otherwise wait on itself. The threads see the flag only at their next poll,
        /// or when a blocking ReadSample returns.
        /// </summary>
        public void StopCapture()
        {
            stopRequested = true;
            if (captureThread != null && captureThread != Thread.CurrentThread) captureThread.Join(650);
        }

        /// <summary>
        /// Disposal only stops capture; COM cleanup happens in the finally blocks of CaptureLoop
        /// and ProbeDevice.
        /// </summary>
        public void Dispose() { StopCapture(); }

        public string PreferredDevice() { return this.preferredDevice; }

        public void SetPreferredDevice(string name) { this.preferredDevice = name; }

        public string WorkingDevice()
        {
            lock (syncRoot) return workingDevice ?? LazyStringTable.GetString0();
        }

        /// <summary>
        /// The builder is locked on itself because Log is called from both the capture thread and
        /// probe workers. Timestamps are milliseconds since the last CaptureLoop start.
        /// </summary>
        public string GetLog()
        {
            lock (log) return log.ToString();
        }

        private void Log(string message)
        {
            lock (log) log.Append(logClock.ElapsedMilliseconds).Append(LazyStringTable.GetString75()).Append(message).Append(LazyStringTable.GetString76());
        }

        /// <summary>
        /// Calls slot 13 as GetAllocatedString with FriendlyNameKey and returns a string-table
        /// fallback on failure or null. The returned buffer is COM task memory, freed after length
        /// UTF-16 characters are copied.
        /// </summary>
        private static string GetFriendlyName(IntPtr activate)
        {
            Guid key = FriendlyNameKey;
            IntPtr value; int length;
            if (GetMethod<GetAllocatedStringDelegate>(activate, 13).Invoke(activate, ref key, out value, out length) < 0 || value == IntPtr.Zero) return LazyStringTable.GetString11();
            try { return Marshal.PtrToStringUni(value, length); }
            finally { Marshal.FreeCoTaskMem(value); }
        }

        /// <summary>
        /// A null name is treated as empty. The lowercased name is padded at both ends with the
        /// same string, so a list entry that begins or ends with that padding can also match at the
        /// very start or end of the name. OrderDevices uses it to move matching devices to the end.
        /// </summary>
        public static bool IsExcludedName(string name)
        {
            string padded = LazyStringTable.GetString77() + (name ?? LazyStringTable.GetString0()).ToLowerInvariant() + LazyStringTable.GetString77();
            foreach (string word in new[] { LazyStringTable.GetString78(), LazyStringTable.GetString79(), LazyStringTable.GetString80(), LazyStringTable.GetString81(), LazyStringTable.GetString82(), LazyStringTable.GetString83(), LazyStringTable.GetString84(), LazyStringTable.GetString85(), LazyStringTable.GetString86(), LazyStringTable.GetString87(), LazyStringTable.GetString88(), LazyStringTable.GetString89(), LazyStringTable.GetString90() })
                if (padded.Contains(word)) return true;
            return false;
        }

        /// <summary>
        /// Returns each index exactly once: first every name equal to preferred (ordinal
        /// comparison, duplicates included), then non-excluded names in enumeration order, then
        /// excluded ones. For names A, B (excluded) and C with preferred C, the result is 2, 0, 1.
        /// </summary>
        private static int[] OrderDevices(string[] names, string preferred)
        {
            var order = new List<int>();
            if (!string.IsNullOrEmpty(preferred))
                for (int index = 0; index < names.Length; index++) if (names[index] == preferred) order.Add(index);
            for (int pass = 0; pass < 2; pass++)
                for (int index = 0; index < names.Length; index++)
                    if (!order.Contains(index) && (IsExcludedName(names[index]) ? 1 : 0) == pass) order.Add(index);
            return order.ToArray();
        }

        /// <summary>
        /// Runs its own MFStartup and MFShutdown pair, so it works whether or not capture is
        /// running. Any failure is swallowed, and the names gathered so far, possibly none, are
        /// returned.
        /// </summary>
        public static string[] EnumerateDeviceNames()
        {
            var names = new List<string>();
            IntPtr attributes = IntPtr.Zero, devices = IntPtr.Zero;
            int deviceCount = 0; bool started = false;
            try
            {
                // If startup throws, started stays false and the finally block skips MFShutdown.
                Check(MFStartup(0x00020070, 0)); started = true;
                Check(MFCreateAttributes(out attributes, 1));
                Guid key = DeviceSourceTypeKey, value = VideoCaptureSourceValue;
                // Slot 24 is called as SetGuid, so enumeration is limited to sources whose
                // DeviceSourceTypeKey equals VideoCaptureSourceValue.
                Check(GetMethod<SetGuidDelegate>(attributes, 24).Invoke(attributes, ref key, ref value));
                Check(MFEnumDeviceSources(attributes, out devices, out deviceCount));
                for (int index = 0; index < deviceCount; index++) names.Add(GetFriendlyName(Marshal.ReadIntPtr(devices, index * IntPtr.Size)));
            }
            catch { }
            finally { ReleaseActivateArray(devices, deviceCount); SafeRelease(ref attributes); if (started) MFShutdown(); }
            return names.ToArray();
        }

        /// <summary>
        /// count must come from the same MFEnumDeviceSources call; each non-null activate pointer
        /// is released before the array itself is freed.
        /// </summary>
        private static void ReleaseActivateArray(IntPtr devices, int count)
        {
            if (devices == IntPtr.Zero) return;
            for (int index = 0; index < count; index++) { IntPtr device = Marshal.ReadIntPtr(devices, index * IntPtr.Size); if (device != IntPtr.Zero) Marshal.Release(device); }
            Marshal.FreeCoTaskMem(devices);
        }

        /// <summary>
        /// Under syncLock it marks the request cancelled and, if the worker has already published
        /// its source, calls slot 12 as Shutdown so that a blocked ReadSample can return. The
        /// worker's finally checks cancelled under the same lock and then skips its own shutdown;
        /// exceptions from shutdown are ignored.
        /// </summary>
        private static void CancelRequest(FrameRequest request)
        {
            lock (request.syncLock)
            {
                request.cancelled = true;
                if (request.sourceHandle != IntPtr.Zero) try { GetMethod<ShutdownDelegate>(request.sourceHandle, 12).Invoke(request.sourceHandle); } catch { }
            }
        }

        /// <summary>
        /// Runs on captureThread. It probes devices one at a time. The first device that yields a
        /// frame becomes workingDevice, and the loop stays until that worker ends or stop is
        /// requested. If every device fails, the combined reasons become lastError.
        /// </summary>
        private void CaptureLoop()
        {
            logClock.Reset(); logClock.Start();
            // leaked is set when a worker does not exit within its join timeout. The finally block
            // then keeps the activate array, the attributes and Media Foundation alive, because
            // that worker may still be using them.
            IntPtr attributes = IntPtr.Zero, devices = IntPtr.Zero; int deviceCount = 0; bool started = false, leaked = false;
            try
            {
                Check(MFStartup(0x00020070, 0)); started = true;
                Check(MFCreateAttributes(out attributes, 1));
                Guid key = DeviceSourceTypeKey, value = VideoCaptureSourceValue;
                Check(GetMethod<SetGuidDelegate>(attributes, 24).Invoke(attributes, ref key, ref value));
                Check(MFEnumDeviceSources(attributes, out devices, out deviceCount));
                // Zero devices go straight to the catch block, which records the string-table
                // message as lastError.
                if (deviceCount < 1) throw new InvalidOperationException(LazyStringTable.GetString91());

                string[] names = new string[deviceCount];
                for (int index = 0; index < deviceCount; index++) names[index] = GetFriendlyName(Marshal.ReadIntPtr(devices, index * IntPtr.Size));
                Log(LazyStringTable.GetString92() + string.Join(LazyStringTable.GetString93(), names) + (string.IsNullOrEmpty(this.PreferredDevice()) ? LazyStringTable.GetString0() : LazyStringTable.GetString94() + this.PreferredDevice()));

                var failures = new List<string>();
                int[] order = OrderDevices(names, this.PreferredDevice());
                for (int position = 0; position < order.Length; position++)
                {
                    int deviceIndex = order[position]; int timeout = position == order.Length - 1 ? LastProbeTimeoutMs : ProbeTimeoutMs;
                    if (stopRequested) break;
                    // The activate pointer is borrowed from the array without AddRef, so the array
                    // must outlive the worker; the leaked flag enforces this.
                    var request = new FrameRequest { activateHandle = Marshal.ReadIntPtr(devices, deviceIndex * IntPtr.Size), deviceName = names[deviceIndex] };
                    Log(LazyStringTable.GetString95() + request.deviceName);
                    // A separate worker per device means a driver call that hangs blocks only that
                    // thread, while this loop polls the request flags every 30 ms.
                    var worker = new Thread(() => this.ProbeDevice(request)); worker.SetApartmentState(ApartmentState.MTA); worker.IsBackground = true; worker.Name = LazyStringTable.GetString96(); worker.Start();
                    var clock = Stopwatch.StartNew();
                    while (!stopRequested && !request.frameReady && !request.finished && clock.ElapsedMilliseconds < timeout) Thread.Sleep(30);
                    // From here on the worker keeps streaming frames, and this thread only waits
                    // for it to end.
                    if (request.frameReady)
                    {
                        lock (syncRoot) workingDevice = request.deviceName;
                        Log(LazyStringTable.GetString97() + request.deviceName + LazyStringTable.GetString98() + clock.ElapsedMilliseconds + LazyStringTable.GetString99());
                        while (!stopRequested && !request.finished) Thread.Sleep(50);
                        if (!stopRequested && request.errorMessage != null) SetLastError(request.errorMessage);
                        // On stop the worker may still be inside ReadSample, so it is cancelled
                        // and given 700 ms to exit before being treated as leaked.
                        if (!request.finished)
                        {
                            CancelRequest(request);
                            if (!worker.Join(700)) leaked = true;
                        }
                        // Returning runs the finally block, which releases the enumeration unless
                        // a worker was left running.
                        return;
                    }
                    // The worker's error takes precedence, then the stop message, then the timeout
                    // text with seconds, for example 6000 ms shown as 6.
                    string reason = request.errorMessage ?? (stopRequested ? LazyStringTable.GetString102() : LazyStringTable.GetString100() + (timeout / 1000) + LazyStringTable.GetString101());
                    Log(request.deviceName + LazyStringTable.GetString103() + reason);
                    failures.Add(request.deviceName + LazyStringTable.GetString104() + reason + LazyStringTable.GetString105());
                    // A failed or timed-out probe is cancelled and given 1500 ms to exit before
                    // the next device is tried.
                    CancelRequest(request);
                    if (!worker.Join(1500))
                    {
                        leaked = true;
                        Log(request.deviceName + LazyStringTable.GetString106());
                    }
                }
                // Reached only when no device produced a frame; the thrown message lists every
                // failure, and the catch below records it.
                if (!stopRequested) throw new InvalidOperationException(LazyStringTable.GetString107() + string.Join(LazyStringTable.GetString108(), failures.ToArray()));
            }
            catch (Exception error) { if (!stopRequested) { SetLastError(error.GetBaseException().Message); Log(LazyStringTable.GetString109() + GetLastError()); } }
            finally { if (!leaked) { ReleaseActivateArray(devices, deviceCount); SafeRelease(ref attributes); if (started) MFShutdown(); } }
        }

        /// <summary>
        /// Runs on a worker thread. It activates the source and builds a source reader, selects the
        /// best-scoring native format, and requests RGB32 output. It then copies samples into
        /// frameBuffer until stop, cancel or an error. finished is set as the last step of cleanup,
        /// so CaptureLoop sees it only after every release.
        /// </summary>
        private void ProbeDevice(FrameRequest request)
        {
            IntPtr source = IntPtr.Zero, reader = IntPtr.Zero, readerAttributes = IntPtr.Zero, mediaType = IntPtr.Zero;
            try
            {
                Guid interfaceId = MediaSourceInterfaceId;
                // Slot 33 on the activate object is called as GetService with
                // MediaSourceInterfaceId to obtain the media source.
                Check(GetMethod<GetServiceDelegate>(request.activateHandle, 33).Invoke(request.activateHandle, ref interfaceId, out source));
                Log(request.deviceName + LazyStringTable.GetString110());
                // Publishing under syncLock means a cancel that arrives later can shut the source
                // down; if cancel came first, the worker returns and the finally block releases
                // the source.
                lock (request.syncLock) { request.sourceHandle = source; if (request.cancelled) return; }
                Check(MFCreateAttributes(out readerAttributes, 2));
                // The reader attribute is chosen by subtypeSelector and set to 1 before the reader
                // is created, because the attributes are passed at creation.
                Guid key = subtypeSelector == 0 ? ProcessingKey : AdvancedProcessingKey;
                Check(GetMethod<SetUInt32Delegate>(readerAttributes, 21).Invoke(readerAttributes, ref key, 1));
                Check(MFCreateSourceReaderFromMediaSource(source, readerAttributes, out reader));
                Log(request.deviceName + LazyStringTable.GetString111() + subtypeSelector + LazyStringTable.GetString105());

                IntPtr bestType = IntPtr.Zero; double bestScore = double.MinValue;
                // Walks at most 100 native types and stops at the first index whose query fails.
                // When subtypeSelector is 2 the whole loop is skipped.
                for (int typeIndex = 0; typeIndex < 100 && subtypeSelector != 2; typeIndex++)
                {
                    IntPtr nativeType = IntPtr.Zero;
                    if (GetMethod<GetNativeMediaTypeDelegate>(reader, 5).Invoke(reader, FirstVideoStream, typeIndex, out nativeType) < 0) break;
                    try
                    {
                        key = FrameSizeKey; long candidateSize; if (GetMethod<GetUInt64Delegate>(nativeType, 8).Invoke(nativeType, ref key, out candidateSize) < 0) continue;
                        // The frame size packs width in the high 32 bits and height in the low 32
                        // bits; sizes outside 160x120 to 4096x2160 are skipped.
                        int candidateWidth = (int)(candidateSize >> 32), candidateHeight = (int)(candidateSize & 0xFFFFFFFF); if (candidateWidth < 160 || candidateHeight < 120 || candidateWidth > 4096 || candidateHeight > 2160) continue;
                        // Frames up to 1280x720 get a 100000 bonus, and the distance from 960x540
                        // is subtracted. For example, 960x540 scores 100000, 640x480 scores 96960,
                        // 1280x720 scores 96000, and 1920x1080 scores -24800 because of the extra
                        // penalty above 1280 wide.
                        double score = (candidateWidth <= 1280 && candidateHeight <= 720 ? 100000 : 0) - Math.Abs(candidateWidth - 960) * 8 - Math.Abs(candidateHeight - 540) * 8 - (candidateWidth > 1280 ? candidateWidth - 1280 : 0) * 20;
                        // The strict comparison keeps the earliest of equally scored types.
                        // Ownership of the winner moves to bestType, and nativeType is zeroed so
                        // the finally block does not release it.
                        if (score > bestScore) { bestScore = score; if (bestType != IntPtr.Zero) SafeRelease(ref bestType); bestType = nativeType; nativeType = IntPtr.Zero; }
                    }
                    finally { SafeRelease(ref nativeType); }
                }
                // The result of this call is not checked, so if it fails the reader keeps its
                // current native type and the RGB32 request below still runs.
                if (bestType != IntPtr.Zero) { GetMethod<SetCurrentMediaTypeDelegate>(reader, 7).Invoke(reader, FirstVideoStream, IntPtr.Zero, bestType); SafeRelease(ref bestType); }

                // Builds a media type of VideoMajorType with Rgb32Subtype and sets it as the
                // reader output; any failure ends the probe with an error.
                Check(MFCreateMediaType(out mediaType)); key = MajorTypeKey; Guid value = VideoMajorType;
                Check(GetMethod<SetGuidDelegate>(mediaType, 24).Invoke(mediaType, ref key, ref value));
                key = SubtypeKey; value = Rgb32Subtype; Check(GetMethod<SetGuidDelegate>(mediaType, 24).Invoke(mediaType, ref key, ref value));
                Check(GetMethod<SetCurrentMediaTypeDelegate>(reader, 7).Invoke(reader, FirstVideoStream, IntPtr.Zero, mediaType)); SafeRelease(ref mediaType);

                // Reads back the type actually in effect to learn the real frame size. More than
                // 5,000,000 pixels is rejected: 1920x1080 (2,073,600) passes and 3840x2160
                // (8,294,400) fails.
                Check(GetMethod<GetCurrentMediaTypeDelegate>(reader, 6).Invoke(reader, FirstVideoStream, out mediaType));
                key = FrameSizeKey; Check(GetMethod<GetUInt64Delegate>(mediaType, 8).Invoke(mediaType, ref key, out long frameSize)); int width = (int)(frameSize >> 32), height = (int)(frameSize & 0xFFFFFFFF);
                if (width < 1 || height < 1 || (long)width * height > 5_000_000) throw new InvalidOperationException(LazyStringTable.GetString112());
                // A negative default stride marks a bottom-up image. A missing attribute or a
                // non-negative stride counts as top-down.
                key = DefaultStrideKey; bool strideIsNegative = GetMethod<GetUInt32Delegate>(mediaType, 7).Invoke(mediaType, ref key, out int stride) >= 0 && stride < 0;
                // 4 bytes per pixel, so 1280x720 needs 3,686,400 bytes; checked turns overflow
                // into an exception that ends the probe.
                int byteCount = checked(width * height * 4);
                // The copy out of the locked Media Foundation buffer goes into scratch first, so
                // syncRoot is held only for the managed block copy.
                var scratch = new byte[byteCount];
                Log(request.deviceName + LazyStringTable.GetString103() + width + LazyStringTable.GetString113() + height);
                var shortBufferLogged = false; int emptyReads = 0;
                // The loop ends on stop or cancel; the source shutdown done by CancelRequest is
                // what lets a pending ReadSample return.
                while (!stopRequested && !request.cancelled)
                {
                    IntPtr sample = IntPtr.Zero, buffer = IntPtr.Zero, data = IntPtr.Zero; bool locked = false;
                    try
                    {
                        Check(GetMethod<ReadSampleDelegate>(reader, 9).Invoke(reader, FirstVideoStream, 0, out int actualStream, out int streamFlags, out long timestamp, out sample));
                        if (stopRequested || request.cancelled) break;
                        // Flag bit 1 and flag bits 16 and 32 each end the probe with their own
                        // message, which becomes errorMessage.
                        if ((streamFlags & 1) != 0) throw new InvalidOperationException(LazyStringTable.GetString114());
                        if ((streamFlags & 32) != 0 || (streamFlags & 16) != 0) throw new InvalidOperationException(LazyStringTable.GetString115());
                        // A read without a sample is not an error. It is logged on the first
                        // occurrence and then every 200th, and the worker sleeps 5 ms before
                        // retrying.
                        if (sample == IntPtr.Zero) { if (++emptyReads == 1 || emptyReads % 200 == 0) Log(request.deviceName + LazyStringTable.GetString116() + streamFlags + LazyStringTable.GetString117() + emptyReads + LazyStringTable.GetString118()); Thread.Sleep(5); continue; }
                        // Slot 41 returns one contiguous buffer, which is then locked to get its
                        // data pointer and current length.
                        Check(GetMethod<GetContiguousBufferDelegate>(sample, 41).Invoke(sample, out buffer));
                        Check(GetMethod<LockBufferDelegate>(buffer, 3).Invoke(buffer, out data, out int maxLength, out int currentLength)); locked = true;
                        // Only buffers holding at least byteCount bytes are copied, as
                        // width*4-byte rows with no padding, and any extra bytes are ignored. A
                        // shorter buffer is logged once per probe and dropped.
                        if (currentLength >= byteCount)
                        {
                            Marshal.Copy(data, scratch, 0, byteCount);
                            lock (syncRoot)
                            {
                                // Rechecked under the lock so that a cancelled probe does not
                                // publish a frame; break releases the lock, and the finally block
                                // still unlocks the buffer.
                                if (stopRequested || request.cancelled) break;
                                // bottomUp changes only here, together with a new buffer, so the
                                // row order always matches the buffer it describes.
                                if (frameBuffer == null || frameBuffer.Length != byteCount || frameWidth != width || frameHeight != height) { frameWidth = width; frameHeight = height; bottomUp = strideIsNegative; frameBuffer = new byte[byteCount]; }
                                Buffer.BlockCopy(scratch, 0, frameBuffer, 0, byteCount); frameCount++;
                            }
                            // Set after the first complete frame; CaptureLoop treats this as proof
                            // that the device works.
                            request.frameReady = true;
                        }
                        else if (!shortBufferLogged) { shortBufferLogged = true; Log(request.deviceName + LazyStringTable.GetString119() + currentLength + LazyStringTable.GetString120() + byteCount + LazyStringTable.GetString121()); }
                    }
                    finally { if (locked) GetMethod<UnlockBufferDelegate>(buffer, 4).Invoke(buffer); SafeRelease(ref buffer); SafeRelease(ref sample); }
                }
            }
            catch (Exception error) { if (!stopRequested && !request.cancelled) request.errorMessage = error.GetBaseException().Message; }
            finally
            {
                // Releasing the reader before shutting down the source releases the reader's hold
                // on the source first.
                SafeRelease(ref mediaType); SafeRelease(ref reader); SafeRelease(ref readerAttributes);
                // Skips Shutdown when cancelled, because CancelRequest already called it. Clearing
                // sourceHandle under the lock keeps a later CancelRequest from touching the
                // released source.
                lock (request.syncLock) { if (source != IntPtr.Zero && !request.cancelled) try { GetMethod<ShutdownDelegate>(source, 12).Invoke(source); } catch { } request.sourceHandle = IntPtr.Zero; SafeRelease(ref source); }
                // Slot 34 is called as Shutdown on the activate object; errors are ignored so that
                // finished is always set.
                try { GetMethod<ShutdownDelegate>(request.activateHandle, 34).Invoke(request.activateHandle); } catch { }
                request.finished = true;
            }
        }

        /// <summary>
        /// Positive height tells GDI the raw frame is bottom-up, and negative height tells it the
        /// frame is top-down.
        /// </summary>
        private BitmapInfoHeader CreateHeader()
        {
            var header = new BitmapInfoHeader { Size = 40u, Width = frameWidth, Height = bottomUp ? frameHeight : -frameHeight, Planes = 1, BitCount = 32 };
            return header;
        }

        /// <summary>
        /// The caller holds syncRoot and has checked frameBuffer. With no mirror, rotation or crop,
        /// frameBuffer is returned directly and nothing is copied. Otherwise each output pixel is
        /// mapped back to its source through mirror, crop offset, inverse rotation and row flip,
        /// and the result is stored top-down in outputBuffer.
        /// </summary>
        private void GetOutputFrame(out byte[] pixels, out BitmapInfoHeader header, out int width, out int height)
        {
            if (!mirrored && rotation == 0 && cropLeft == 0 && cropRight == 0 && cropTop == 0 && cropBottom == 0)
            {
                pixels = frameBuffer; header = CreateHeader(); width = frameWidth; height = frameHeight; return;
            }
            // Rebuilds only when a new frame or a settings change invalidated the cache, so
            // repeated draws of one frame reuse it.
            if (outputBuffer == null || outputFrameCount != frameCount || outputSettingsVersion != settingsVersion)
            {
                int rotatedWidth = rotation % 180 == 0 ? frameWidth : frameHeight, rotatedHeight = rotation % 180 == 0 ? frameHeight : frameWidth;
                // Crop offsets are measured in rotated coordinates, matching the truncation done
                // in ComputeOutputSize.
                int offsetX = (int)((long)rotatedWidth * cropLeft / 100), offsetY = (int)((long)rotatedHeight * cropTop / 100);
                ComputeOutputSize(out outputWidth, out outputHeight);
                int size = checked(outputWidth * outputHeight * 4);
                if (outputBuffer == null || outputBuffer.Length != size) outputBuffer = new byte[size];
                for (int y = 0; y < outputHeight; y++) for (int x = 0; x < outputWidth; x++)
                    {
                        // Mirroring flips within the cropped width before the offset is added:
                        // with outputWidth 100, x=0 reads rotated column 99+offsetX.
                        int rotatedX = (mirrored ? outputWidth - 1 - x : x) + offsetX, rotatedY = y + offsetY, sourceX, sourceY;
                        // Inverse rotation: at 90 degrees on a 640x480 frame, rotated point (0,0)
                        // reads source (0,479), so the top-left of the output comes from the
                        // bottom-left of the frame.
                        switch (rotation) { case 90: sourceX = rotatedY; sourceY = frameHeight - 1 - rotatedX; break; case 180: sourceX = frameWidth - 1 - rotatedX; sourceY = frameHeight - 1 - rotatedY; break; case 270: sourceX = frameWidth - 1 - rotatedY; sourceY = rotatedX; break; default: sourceX = rotatedX; sourceY = rotatedY; break; }
                        // For a bottom-up frame, logical row sourceY is stored at row
                        // frameHeight-1-sourceY.
                        int sourceOffset = ((bottomUp ? frameHeight - 1 - sourceY : sourceY) * frameWidth + sourceX) * 4, targetOffset = (y * outputWidth + x) * 4;
                        // All four bytes are copied in their original order, so the channel layout
                        // is unchanged.
                        outputBuffer[targetOffset] = frameBuffer[sourceOffset]; outputBuffer[targetOffset + 1] = frameBuffer[sourceOffset + 1]; outputBuffer[targetOffset + 2] = frameBuffer[sourceOffset + 2]; outputBuffer[targetOffset + 3] = frameBuffer[sourceOffset + 3];
                    }
                outputFrameCount = frameCount; outputSettingsVersion = settingsVersion;
            }
            // The output buffer is always built top-down, hence the negative height.
            pixels = outputBuffer; width = outputWidth; height = outputHeight; header = new BitmapInfoHeader { Size = 40u, Width = width, Height = -height, Planes = 1, BitCount = 32 };
        }

        /// <summary>
        /// Returns null until the first frame. The frame is drawn 1:1 into a new 32bpp bitmap
        /// through its device context, and the caller owns the returned bitmap. On an exception the
        /// bitmap is disposed and the exception rethrown.
        /// </summary>
        public Bitmap ToBitmap()
        {
            lock (syncRoot)
            {
                if (frameBuffer == null || frameCount <= 0) return null;
                GetOutputFrame(out var pixels, out var header, out int width, out int height);
                var bitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb);
                try
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        IntPtr hdc = graphics.GetHdc();
                        try { StretchDIBits(hdc, 0, 0, width, height, 0, 0, width, height, pixels, ref header, 0, 0x00CC0020); }
                        finally { graphics.ReleaseHdc(hdc); }
                    }
                    return bitmap;
                }
                catch { bitmap.Dispose(); throw; }
            }
        }
        /// <summary>
        /// region and bounds share one coordinate space; subtracting the bounds origin turns region
        /// (110,60,200,150) with bounds at (100,50) into target (10,10,200,150). Nothing is drawn
        /// when the target misses the bounds area. Otherwise the output frame is stretched to the
        /// target size and GdiFlush sends the batched GDI work before the lock is released.
        /// </summary>
        public void DrawToDeviceContext(IntPtr hdc, Rectangle bounds)
        {
            lock (syncRoot)
            {
                if (frameBuffer == null || frameCount <= 0 || region.Width < 1 || region.Height < 1) return;
                var target = new Rectangle(region.X - bounds.X, region.Y - bounds.Y, region.Width, region.Height);
                if (!target.IntersectsWith(new Rectangle(0, 0, bounds.Width, bounds.Height))) return;
                GetOutputFrame(out var pixels, out var header, out int width, out int height);
                SetStretchBltMode(hdc, 4);
                StretchDIBits(hdc, target.X, target.Y, target.Width, target.Height, 0, 0, width, height, pixels, ref header, 0, 0x00CC0020);
                GdiFlush();
            }
        }
    }
}
