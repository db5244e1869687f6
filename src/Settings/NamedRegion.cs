/*
 * Holds a name and a rectangle as a mutable value object whose equality, hash code and text form
 * are all computed from those two fields. Two instances are equal when their names match by
 * ordinal string comparison and their rectangles match component by component, and Clone returns a
 * separate object with the same field values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using Resources;

namespace App.Settings;

internal sealed class NamedRegion : IEquatable<NamedRegion>
{
   private string name;
   private RectangleF bounds;

   public NamedRegion(string name, RectangleF bounds)
   {
      this.name = name;
      this.bounds = bounds;
   }

   /// <summary>
   /// Callable only from inside the class; because RectangleF is a struct and strings are
   /// immutable, the copy shares nothing that a setter on one object could change in the other.
   /// </summary>
   private NamedRegion(NamedRegion original)
   {
      name = original.name;
      bounds = original.bounds;
   }

   public string GetName()
   {
      return name;
   }

   public void SetName(string value)
   {
      name = value;
   }

   public RectangleF GetBounds()
   {
      return bounds;
   }

   public void SetBounds(RectangleF value)
   {
      bounds = value;
   }

   public override string ToString()
   {
      var builder = new StringBuilder();
      builder.Append(LazyStringTable.GetString602());
      builder.Append(LazyStringTable.GetString603());
      // PrintMembers always returns true, so a space is always written before the closing brace.
      if (PrintMembers(builder))
      {
         builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
   }

   private bool PrintMembers(StringBuilder builder)
   {
      RuntimeHelpers.EnsureSufficientExecutionStack();
      builder.Append(LazyStringTable.GetString604());
      builder.Append(GetName());
      builder.Append(LazyStringTable.GetString605());
      builder.Append(GetBounds().ToString());
      return true;
   }

   /// <summary>
   /// Two null operands are equal through ReferenceEquals; a null left with a non-null right is
   /// unequal without calling Equals.
   /// </summary>
   public static bool operator ==(NamedRegion left, NamedRegion right)
   {
      return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
   }

   public static bool operator !=(NamedRegion left, NamedRegion right)
   {
      return !(left == right);
   }

   /// <summary>
   /// Multiplies the type's hash by a fixed constant and adds each field's hash, so a setter call
   /// changes the hash of an instance already stored in a hash-based collection.
   /// </summary>
   public override int GetHashCode()
   {
      var hash = EqualityComparer<Type>.Default.GetHashCode(typeof(NamedRegion));
      hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name);
      return hash * -1521134295 + EqualityComparer<RectangleF>.Default.GetHashCode(bounds);
   }

   public override bool Equals(object obj)
   {
      // An argument of any other type becomes null through as and so compares unequal.
      return Equals(obj as NamedRegion);
   }

   public bool Equals(NamedRegion other)
   {
      return ReferenceEquals(this, other)
         || (other is not null
            && EqualityComparer<string>.Default.Equals(name, other.name)
            && EqualityComparer<RectangleF>.Default.Equals(bounds, other.bounds));
   }

   public NamedRegion Clone()
   {
      return new NamedRegion(this);
   }

   public void Deconstruct(out string name, out RectangleF bounds)
   {
      name = GetName();
      bounds = GetBounds();
   }
}
