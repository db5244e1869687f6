/*
 * Pairs a name with a list of NamedRegion values and gives the pair value-style equality, hashing,
 * text output and copying. The list is held by reference, so Clone and Deconstruct hand out the
 * same list instance. Equality compares lists with the list type's own Equals, which for List<T>
 * and arrays is reference identity rather than an element-by-element check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Resources;

namespace App.Settings;

internal sealed class RegionGroup : IEquatable<RegionGroup>
{
   private string name;
   private IReadOnlyList<NamedRegion> regions;

   public RegionGroup(string name, IReadOnlyList<NamedRegion> regions)
   {
      this.name = name;
      this.regions = regions;
   }

   /// <summary>
   /// Copies the list reference, not its elements, so a clone and its source see the same regions.
   /// </summary>
   private RegionGroup(RegionGroup original)
   {
      name = original.name;
      regions = original.regions;
   }

   public string GetName()
   {
      return name;
   }

   public void SetName(string value)
   {
      name = value;
   }

   public IReadOnlyList<NamedRegion> GetRegions()
   {
      return regions;
   }

   public void SetRegions(IReadOnlyList<NamedRegion> value)
   {
      regions = value;
   }

   public override string ToString()
   {
      var builder = new StringBuilder();
      builder.Append(LazyStringTable.GetString606());
      builder.Append(LazyStringTable.GetString603());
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
      builder.Append(LazyStringTable.GetString607());
      // StringBuilder.Append(object) writes the list's own ToString result, not the regions inside
      // it.
      builder.Append(GetRegions());
      return true;
   }

   public static bool operator ==(RegionGroup left, RegionGroup right)
   {
      return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
   }

   public static bool operator !=(RegionGroup left, RegionGroup right)
   {
      return !(left == right);
   }

   public override int GetHashCode()
   {
      var hash = EqualityComparer<Type>.Default.GetHashCode(typeof(RegionGroup));
      hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name);
      // The list contributes its own GetHashCode, so with List<T> or an array two groups holding
      // equal elements in separate lists usually hash differently.
      return hash * -1521134295 + EqualityComparer<IReadOnlyList<NamedRegion>>.Default.GetHashCode(regions);
   }

   public override bool Equals(object obj)
   {
      return Equals(obj as RegionGroup);
   }

   public bool Equals(RegionGroup other)
   {
      // Names must match ordinally and the lists must be equal by the list's Equals; a null other
      // is unequal.
      return ReferenceEquals(this, other)
         || (other is not null
            && EqualityComparer<string>.Default.Equals(name, other.name)
            && EqualityComparer<IReadOnlyList<NamedRegion>>.Default.Equals(regions, other.regions));
   }

   public RegionGroup Clone()
   {
      return new RegionGroup(this);
   }

   public void Deconstruct(out string name, out IReadOnlyList<NamedRegion> regions)
   {
      name = GetName();
      regions = GetRegions();
   }
}
