/*
 * Describes one conversion that produces an item: the constructor adds it to that item's
 * Conversions list, and assigning Custom also sets Piece to PieceType.Custom.
 */
using BepInEx.Configuration;
using JetBrains.Annotations;

#nullable enable
namespace ItemManager;

[PublicAPI]
public class ItemConversion
{
	public PieceType Piece;
	internal ConversionConfig? config;
	public string? Custom
	{
		get => customPiece;
		set
		{
			customPiece = value;
			Piece = PieceType.Custom;
		}
	}
	/// <summary>
	/// Left unset by the constructor, so it must be assigned after construction.
	/// </summary>
	public string Input = null!;
	internal string? customPiece = null;

	public ItemConversion(Item outputItem) => outputItem.Conversions.Add(this);

	internal class ConversionConfig
	{
		public ConfigEntry<string> input = null!;
		public ConfigEntry<PieceType> piece = null!;
		public ConfigEntry<string> customPiece = null!;
		public string? activePiece = null;
	}
}
