using System;

namespace Symenex.Load
{
  /// <summary>
  /// Marks code written by Symenex; Comment says what it is.
  /// </summary>
  public class CreatedBySymenexAttribute : Attribute
  {
    public string Comment { get; set; }
  }
}
