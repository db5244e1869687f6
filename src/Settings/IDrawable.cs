using System.Drawing;

namespace App.Settings;

/// <summary>
/// An item of a page: drawn over the page's image, numbered per tool so layers can be named
/// and pinned or hidden by tool and number.
/// </summary>
internal interface IDrawable
{
    int Id { get; set; }

    string Tool { get; }

    IDrawable Clone();

    void Draw(Graphics g, PageCache ctx);
}
