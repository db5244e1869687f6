/*
 * Keeps one page's source bitmap, its drawable items and viewport, and gives them snapshot-based
 * undo and redo plus pin and hide flags per item. Each edit is meant to call Checkpoint before
 * mutating and CommitChange after, as MoveItem and ReplaceSource do. Checkpoint saves the current
 * state, trims history by count and by the byte size of bitmaps only history holds, and then
 * disposes bitmaps no longer referenced anywhere. CommitChange assigns ids, bumps the revision and
 * raises the Changed handlers. Render composites the source and the non-pinned items into a new
 * bitmap cropped to the viewport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Threading;
using Resources;
using Shapes;

namespace App.Settings;

internal sealed class PageCache : IDisposable
{
    /// <summary>
    /// Hard cap on undo snapshots, applied before the byte budget is checked.
    /// </summary>
    private const int UndoCountLimit = 100;
    /// <summary>
    /// Byte budget for bitmaps that only undo history still references; the bitmaps of the current
    /// state are not counted.
    /// </summary>
    private const long UndoByteCountLimit = 629145600L;
    /// <summary>
    /// Floor on undo snapshots: the byte budget never trims below this count.
    /// </summary>
    private const int MinimumUndoCount = 10;

    /// <summary>
    /// Source bitmaps from the constructor and ReplaceSource, tracked so CleanUpBitmaps and Dispose
    /// can release them.
    /// </summary>
    private readonly HashSet<Bitmap> myAllBitmaps = [];
    private readonly DateTime myCreationTime = DateTime.Now;
    private readonly Stack<Snapshot> myRedoSnapshots = [];
    private readonly Stack<Snapshot> myUndoSnapshots = [];
    /// <summary>
    /// Images taken from ImageShape items by AdoptItemBitmaps; they are disposed once no state or
    /// snapshot refers to them.
    /// </summary>
    private readonly HashSet<Bitmap> myOwnedBitmaps = [];
    /// <summary>
    /// Keys are built by GetKey from tool and id, so they only have meaning for items whose id has
    /// been assigned.
    /// </summary>
    private readonly HashSet<string> myPinnedKeys = [];
    private readonly HashSet<string> myHiddenKeys = [];
    private readonly string mySourcePath;
    private Bitmap mySource;
    private bool myIsModified;
    private Rectangle myViewport;
    private bool myHasChanges;
    private int myRevision;
    private EventHandler? myChanged;
    private EventHandler? myVisibilityChanged;
    private List<IDrawable> myDrawables = [];

    public PageCache(Bitmap bitmap, string sourcePath)
    {
        SetSource(bitmap);
        _ = myAllBitmaps.Add(bitmap);
        mySourcePath = sourcePath;
        SetViewport(new Rectangle(Point.Empty, bitmap.Size));
    }

    public Bitmap GetSource()
    {
        return mySource;
    }

    private void SetSource(Bitmap source)
    {
        mySource = source;
    }

    public bool GetIsModified()
    {
        return myIsModified;
    }

    private void SetIsModified(bool isModified)
    {
        myIsModified = isModified;
    }

    public string GetSourcePath()
    {
        return mySourcePath;
    }

    public DateTime GetCreatedAt()
    {
        return myCreationTime;
    }

    public Rectangle GetViewport()
    {
        return myViewport;
    }

    public void SetViewport(Rectangle viewport)
    {
        myViewport = viewport;
    }

    public List<IDrawable> GetItems()
    {
        return myDrawables;
    }

    private void SetItems(List<IDrawable> items)
    {
        myDrawables = items;
    }

    public bool GetHasChanges()
    {
        return myHasChanges;
    }

    private void SetHasChanges(bool hasChanges)
    {
        myHasChanges = hasChanges;
    }

    public int GetRevision()
    {
        return myRevision;
    }

    private void SetRevision(int revision)
    {
        myRevision = revision;
    }

    public void AddChanged(EventHandler handler)
    {
        UpdateHandler(ref myChanged, handler, true);
    }

    public void RemoveChanged(EventHandler handler)
    {
        UpdateHandler(ref myChanged, handler, false);
    }

    public void AddVisibilityChanged(EventHandler handler)
    {
        UpdateHandler(ref myVisibilityChanged, handler, true);
    }

    public void RemoveVisibilityChanged(EventHandler handler)
    {
        UpdateHandler(ref myVisibilityChanged, handler, false);
    }

    /// <summary>
    /// Retries the combine or remove until CompareExchange finds the field unchanged since it was
    /// read, so a concurrent add or remove is not lost.
    /// </summary>
    private static void UpdateHandler(ref EventHandler? target, EventHandler? handler, bool add)
    {
        EventHandler? current = target;
        EventHandler? original;

        do
        {
            original = current;
            EventHandler? updated = (EventHandler?)(add ? Delegate.Combine(original, handler) : Delegate.Remove(original, handler));
            current = Interlocked.CompareExchange(ref target, updated, original);
        }
        while (!ReferenceEquals(current, original));
    }

    public void ClearHandlers()
    {
        myChanged = null;
        myVisibilityChanged = null;
    }

    private static string GetKey(IDrawable drawable)
    {
        // Ids are unique only within a tool, so the tool is part of the key.
        return drawable.Tool + LazyStringTable.KeySeparator() + drawable.Id.ToString();
    }

    public bool IsPinned(IDrawable? drawable)
    {
        // Items with id 0 or below are not yet numbered and would share a key, so they never count
        // as pinned.
        return drawable is { Id: > 0 } && myPinnedKeys.Count > 0 && myPinnedKeys.Contains(GetKey(drawable));
    }

    public bool IsHidden(IDrawable? drawable)
    {
        return drawable is { Id: > 0 } && myHiddenKeys.Count > 0 && myHiddenKeys.Contains(GetKey(drawable));
    }

    public bool HasPinnedItems()
    {
        return myPinnedKeys.Count > 0 && GetItems().Any(IsPinned);
    }

    public void SetPinned(IDrawable? drawable, bool pinned)
    {
        if (drawable is not { Id: > 0 })
        {
            return;
        }

        // HashSet Add and Remove return false when nothing changed, so pinning twice fires no
        // event.
        bool changed = pinned
            ? myPinnedKeys.Add(GetKey(drawable))
            : myPinnedKeys.Remove(GetKey(drawable));

        if (changed)
        {
            int revision = GetRevision();
            SetRevision(revision + 1);
            myChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public void SetHidden(IDrawable? drawable, bool hidden)
    {
        if (drawable is not { Id: > 0 })
        {
            return;
        }

        if (hidden ? myHiddenKeys.Add(GetKey(drawable)) : myHiddenKeys.Remove(GetKey(drawable)))
        {
            myVisibilityChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public IEnumerable<IDrawable> VisibleItems()
    {
        // With nothing pinned this skips the per-item lookup and returns the list itself.
        return myPinnedKeys.Count != 0 ? GetItems().Where(IsVisible) : GetItems();
    }

    public void Checkpoint()
    {
        // Item images must be in myOwnedBitmaps before cleanup runs, or an image present only in
        // this snapshot would never be disposed.
        AdoptItemBitmaps(GetItems());

        myUndoSnapshots.Push(CreateSnapshot());

        // Clearing redo may orphan bitmaps those snapshots held, so a nonempty redo stack also
        // calls for cleanup.
        bool doCleanUp = myUndoSnapshots.Count > UndoCountLimit || myRedoSnapshots.Count > 0;

        while (myUndoSnapshots.Count > UndoCountLimit)
        {
            DropOldestSnapshot(myUndoSnapshots);
        }

        myRedoSnapshots.Clear();

        // Stops at MinimumUndoCount even over budget, and skips the costly byte count when no item
        // images are owned.
        while (myUndoSnapshots.Count > MinimumUndoCount && myOwnedBitmaps.Count > 0 && CalculateHistoryByteCount() > UndoByteCountLimit)
        {
            DropOldestSnapshot(myUndoSnapshots);
            doCleanUp = true;
        }

        if (doCleanUp)
        {
            CleanUpBitmaps();
        }
    }

    private void AdoptItemBitmaps(IEnumerable<IDrawable> drawables)
    {
        foreach (IDrawable drawable in drawables)
        {
            // Only ImageShape items carry their own bitmap; other drawables are skipped.
            Bitmap? image = (drawable as ImageShape)?.Image;

            if (image is not null)
            {
                _ = myOwnedBitmaps.Add(image);
            }
        }
    }

    private static long CalculateBitmapByteCount(Bitmap bitmap)
    {
        try
        {
            // Four bytes per pixel; for example 1000 by 800 gives 3,200,000. If reading the size
            // throws, the bitmap counts as zero.
            return (long)bitmap.Width * bitmap.Height * 4;
        }
        catch
        {
            return 0;
        }
    }

    private long CalculateHistoryByteCount()
    {
        // Bitmaps used by the current state are excluded, since trimming history would not free
        // them.
        HashSet<Bitmap> visibleBitmaps = [GetSource()];

        foreach (ImageShape imageShape in GetItems().OfType<ImageShape>())
        {
            Bitmap? bitmap = imageShape.Image;

            if (bitmap is not null)
            {
                _ = visibleBitmaps.Add(bitmap);
            }
        }

        HashSet<Bitmap> candidateBitmaps = [];

        foreach (Snapshot undoEntry in myUndoSnapshots)
        {
            if (!visibleBitmaps.Contains(undoEntry.Source))
            {
                _ = candidateBitmaps.Add(undoEntry.Source);
            }

            foreach (ImageShape imageShape in undoEntry.Items.OfType<ImageShape>())
            {
                Bitmap? bitmap = imageShape.Image;

                if (bitmap is not null && !visibleBitmaps.Contains(bitmap))
                {
                    _ = candidateBitmaps.Add(bitmap);
                }
            }
        }

        long byteCount = 0;

        foreach (Bitmap bitmap in candidateBitmaps)
        {
            byteCount += CalculateBitmapByteCount(bitmap);
        }

        return byteCount;
    }

    private void CleanUpBitmaps()
    {
        // Only the initial source is tracked and no item images are owned, so nothing can be
        // freed.
        if (myAllBitmaps.Count <= 1 && myOwnedBitmaps.Count == 0)
        {
            return;
        }

        // Everything reachable from the current state, the undo stack and the redo stack is kept;
        // anything else in either tracked set is disposed.
        HashSet<Bitmap> remainingBitmaps = [GetSource()];
        AddItemBitmaps(remainingBitmaps, GetItems());

        foreach (Snapshot snapshot in myUndoSnapshots)
        {
            _ = remainingBitmaps.Add(snapshot.Source);
            AddItemBitmaps(remainingBitmaps, snapshot.Items);
        }

        foreach (Snapshot snapshot in myRedoSnapshots)
        {
            _ = remainingBitmaps.Add(snapshot.Source);
            AddItemBitmaps(remainingBitmaps, snapshot.Items);
        }

        // ToArray copies the matches first, because removing from a HashSet while enumerating it
        // would throw.
        foreach (Bitmap obsoleteBitmap in myAllBitmaps.Where(bitmap => !remainingBitmaps.Contains(bitmap)).ToArray())
        {
            _ = myAllBitmaps.Remove(obsoleteBitmap);
            obsoleteBitmap.Dispose();
        }

        foreach (Bitmap obsoleteBitmap in myOwnedBitmaps.Where(bitmap => !remainingBitmaps.Contains(bitmap)).ToArray())
        {
            _ = myOwnedBitmaps.Remove(obsoleteBitmap);
            obsoleteBitmap.Dispose();
        }
    }

    private static void AddItemBitmaps(HashSet<Bitmap> bitmaps, IEnumerable<IDrawable> drawables)
    {
        foreach (IDrawable drawable in drawables)
        {
            Bitmap? image = (drawable as ImageShape)?.Image;

            if (image is not null)
            {
                _ = bitmaps.Add(image);
            }
        }
    }

    public void CommitChange()
    {
        AdoptItemBitmaps(GetItems());
        AssignMissingIds();
        IntegrityScheduler.OnCheckpoint();
        SetHasChanges(true);
        int revision = GetRevision();
        SetRevision(revision + 1);
        myChanged?.Invoke(this, EventArgs.Empty);
    }

    private void AssignMissingIds()
    {
        // Ids are assigned in list order, so a second new item of the same tool sees the first
        // one's fresh id.
        foreach (IDrawable drawable in GetItems())
        {
            if (drawable.Id <= 0)
            {
                string tool = drawable.Tool;
                int id = 0;

                foreach (IDrawable existingDrawable in GetItems())
                {
                    // The new id is the highest id of the same tool plus one; with ids 2 and 5 the
                    // new item gets 6.
                    if (existingDrawable.Id > id && existingDrawable.Tool == tool)
                    {
                        id = existingDrawable.Id;
                    }
                }

                drawable.Id = id + 1;
                // Clears any pin or hide entry left under the reused key so the new item does not
                // inherit it.
                _ = myPinnedKeys.Remove(GetKey(drawable));
                _ = myHiddenKeys.Remove(GetKey(drawable));
            }
        }
    }

    public bool MoveItem(IDrawable drawable, int newIndex)
    {
        int oldIndex = GetItems().IndexOf(drawable);

        if (oldIndex < 0)
        {
            return false;
        }

        // An index past the end goes to the last slot; in a list of 3, index 7 becomes 2.
        newIndex = Math.Clamp(newIndex, 0, GetItems().Count - 1);

        if (oldIndex == newIndex)
        {
            return false;
        }

        // The snapshot is taken before the list changes, so Undo restores the old order.
        Checkpoint();
        GetItems().RemoveAt(oldIndex);
        GetItems().Insert(newIndex, drawable);
        CommitChange();

        return true;
    }

    public bool CanUndo()
    {
        return myUndoSnapshots.Count > 0;
    }

    public bool CanRedo()
    {
        return myRedoSnapshots.Count > 0;
    }

    public void Undo()
    {
        if (myUndoSnapshots.Count == 0)
        {
            return;
        }

        // The current state goes onto redo first; RestoreSnapshot then commits, bumping the
        // revision and raising Changed.
        myRedoSnapshots.Push(CreateSnapshot());
        RestoreSnapshot(myUndoSnapshots.Pop());
    }

    /// <summary>
    /// Restores the last checkpoint without pushing the current state onto redo, so the discarded
    /// state cannot be redone.
    /// </summary>
    public void DropLastUndo()
    {
        if (myUndoSnapshots.Count == 0)
        {
            return;
        }

        RestoreSnapshot(myUndoSnapshots.Pop());
    }

    public void Redo()
    {
        if (myRedoSnapshots.Count == 0)
        {
            return;
        }

        myUndoSnapshots.Push(CreateSnapshot());
        RestoreSnapshot(myRedoSnapshots.Pop());
    }

    private Snapshot CreateSnapshot()
    {
        // Items are captured via Clone while the source bitmap is kept by reference, which is why
        // bitmaps are disposed only when no snapshot refers to them.
        return new Snapshot([.. GetItems().Select(d => d.Clone())], GetViewport(), GetSource(), GetIsModified());
    }

    private void RestoreSnapshot(Snapshot snapshot)
    {
        SetItems(snapshot.Items);
        SetViewport(snapshot.Viewport);
        SetSource(snapshot.Source);
        SetIsModified(snapshot.IsModified);
        CommitChange();
    }

    public void ReplaceSource(Bitmap bitmap, bool isModified)
    {
        // Throws on a null bitmap or a size unlike the current source.
        if (bitmap is null || bitmap.Size != GetSource().Size)
        {
            throw new ArgumentException(LazyStringTable.SizeOfAllBitmapsMustMatch());
        }

        // Checkpoint before the swap, so Undo brings back the previous source.
        Checkpoint();

        // Tracked so cleanup and Dispose can release it once no snapshot uses it.
        _ = myAllBitmaps.Add(bitmap);
        SetSource(bitmap);
        SetIsModified(isModified);
        CommitChange();
    }

    private static void DropOldestSnapshot(Stack<Snapshot> snapshots)
    {
        // Stack.ToArray lists the top first, so the oldest entry is last. For A (oldest), B, C
        // (top) it gives [C, B, A]; pushing B then C rebuilds the stack without A.
        Snapshot[] entries = snapshots.ToArray();
        snapshots.Clear();

        for (int index = entries.Length - 2; index >= 0; index--)
        {
            snapshots.Push(entries[index]);
        }
    }

    public int GetNextBadgeNumber()
    {
        // DefaultIfEmpty(0) makes the first badge 1; with badges 1 and 4 the next is 5.
        return GetItems().OfType<BadgeShape>().Select(m => m.Number).DefaultIfEmpty(0).Max() + 1;
    }

    public Bitmap Render()
    {
        // The returned bitmap is in neither tracked set, so the caller must dispose it.
        Bitmap croppedBitmap = new(GetViewport().Width, GetViewport().Height, PixelFormat.Format32bppArgb);
        Graphics graphics = Graphics.FromImage(croppedBitmap);
        try
        {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            // Shifts drawing so the viewport's corner lands at the origin; with a viewport at
            // (100, 50), source pixel (100, 50) is drawn at (0, 0).
            graphics.TranslateTransform(-GetViewport().X, -GetViewport().Y);
            graphics.DrawImage(GetSource(), 0, 0, GetSource().Width, GetSource().Height);

            foreach (IDrawable drawable in VisibleItems())
            {
                drawable.Draw(graphics, this);
            }

            return croppedBitmap;
        }
        finally
        {
            graphics?.Dispose();
        }
    }

    public void Dispose()
    {
        foreach (Bitmap bitmap in myAllBitmaps)
        {
            bitmap.Dispose();
        }

        myAllBitmaps.Clear();

        // Adopts the current items' images first so they are disposed along with the owned bitmaps
        // from history.
        AdoptItemBitmaps(GetItems());

        foreach (Bitmap bitmap in myOwnedBitmaps)
        {
            bitmap.Dispose();
        }

        myOwnedBitmaps.Clear();
    }

    /// <summary>
    /// Pinned items count as not visible, so VisibleItems and Render leave them out.
    /// </summary>
    private bool IsVisible(IDrawable drawable)
    {
        return !IsPinned(drawable);
    }

    private sealed record Snapshot(List<IDrawable> Items, Rectangle Viewport, Bitmap Source, bool IsModified);
}
