using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.Core.EditDistance
{
	/// <summary>
	/// The edit distance between two tokenized segments: what it costs to turn the source tokens into
	/// the target tokens by changing, inserting and deleting tokens, with the operations that make it up
	/// and the tags the alignment pairs.
	/// </summary>
	public class SegmentEditDistanceComputer
	{
		private const double InsertionCosts = 1.0;

		private const double DeletionCosts = 1.0;

		private const double ChangeCosts = 1.0;

		/// <summary>
		/// Equal tokens cost nothing; placeables of the same kind whose recognizer is among
		/// <paramref name="autoSubstitutions"/> neither (their value is carried over); every other
		/// change costs 1, or with <paramref name="applySmallChangeAdjustment"/> a word changed by a few
		/// characters the share of characters changed. With <paramref name="charactersNormalizeSafely"/>
		/// texts are compared in their compatibility form (width and ligature variants are equal).
		/// <paramref name="diagonalOnly"/> compares the tokens position by position (the longer
		/// sequence's rest is inserted or deleted); <paramref name="computeDiagonalOnly"/> does so when
		/// both sequences are equally long.
		/// </summary>
		public Task<(EditDistance EditDistance, IList<(TagToken Source, TagToken Target)> AlignedTags)> ComputeEditDistanceAsync(
			IList<Token> sourceTokens, IList<Token> targetTokens, bool computeDiagonalOnly, BuiltinRecognizers autoSubstitutions,
			bool charactersNormalizeSafely, bool applySmallChangeAdjustment, bool diagonalOnly)
		{
			return Task.Run(() => ComputeEditDistance(sourceTokens ?? new List<Token>(), targetTokens ?? new List<Token>(),
				diagonalOnly || (computeDiagonalOnly && (sourceTokens?.Count ?? 0) == (targetTokens?.Count ?? 0)),
				autoSubstitutions, charactersNormalizeSafely, applySmallChangeAdjustment));
		}

		private static (EditDistance, IList<(TagToken, TagToken)>) ComputeEditDistance(IList<Token> source, IList<Token> target,
			bool diagonal, BuiltinRecognizers autoSubstitutions, bool normalize, bool smallChangeAdjustment)
		{
			int rows = source.Count;
			int columns = target.Count;
			var costs = new double[rows + 1, columns + 1];
			var operations = new EditOperation[rows + 1, columns + 1];
			for (int i = 1; i <= rows; i++)
			{
				costs[i, 0] = costs[i - 1, 0] + DeletionCosts;
				operations[i, 0] = EditOperation.Delete;
			}
			for (int j = 1; j <= columns; j++)
			{
				costs[0, j] = costs[0, j - 1] + InsertionCosts;
				operations[0, j] = EditOperation.Insert;
			}

			for (int i = 1; i <= rows; i++)
			{
				for (int j = 1; j <= columns; j++)
				{
					double change = ChangeCost(source[i - 1], target[j - 1], autoSubstitutions, normalize, smallChangeAdjustment);
					costs[i, j] = costs[i - 1, j - 1] + change;
					operations[i, j] = change == 0 ? EditOperation.Identity : EditOperation.Change;
					if (diagonal)
					{
						continue;
					}
					if (costs[i - 1, j] + DeletionCosts < costs[i, j])
					{
						costs[i, j] = costs[i - 1, j] + DeletionCosts;
						operations[i, j] = EditOperation.Delete;
					}
					if (costs[i, j - 1] + InsertionCosts < costs[i, j])
					{
						costs[i, j] = costs[i, j - 1] + InsertionCosts;
						operations[i, j] = EditOperation.Insert;
					}
				}
			}

			if (diagonal)
			{
				// Position by position: the common length along the diagonal, the longer sequence's rest
				// at its end.
				int common = Math.Min(rows, columns);
				double distance = costs[common, common] + (rows - common) * DeletionCosts + (columns - common) * InsertionCosts;
				var diagonalResult = new EditDistance(rows, columns, distance);
				var diagonalTags = new List<(TagToken, TagToken)>();
				for (int k = 0; k < Math.Max(rows, columns); k++)
				{
					if (k < common)
					{
						AddItem(diagonalResult, diagonalTags, source, target, k, k, operations[k + 1, k + 1], costs[k + 1, k + 1] - costs[k, k]);
					}
					else if (k < rows)
					{
						AddItem(diagonalResult, diagonalTags, source, target, k, common, EditOperation.Delete, DeletionCosts);
					}
					else
					{
						AddItem(diagonalResult, diagonalTags, source, target, common, k, EditOperation.Insert, InsertionCosts);
					}
				}
				return (diagonalResult, diagonalTags);
			}

			// The operations from the last cell back to the first, then in sequence order.
			var path = new List<(int Source, int Target, EditOperation Operation, double Costs)>();
			int row = rows;
			int column = columns;
			while (row > 0 || column > 0)
			{
				var operation = operations[row, column];
				switch (operation)
				{
					case EditOperation.Delete:
						path.Add((row - 1, column, operation, costs[row, column] - costs[row - 1, column]));
						row--;
						break;
					case EditOperation.Insert:
						path.Add((row, column - 1, operation, costs[row, column] - costs[row, column - 1]));
						column--;
						break;
					default:
						path.Add((row - 1, column - 1, operation, costs[row, column] - costs[row - 1, column - 1]));
						row--;
						column--;
						break;
				}
			}
			path.Reverse();

			var result = new EditDistance(rows, columns, costs[rows, columns]);
			var alignedTags = new List<(TagToken, TagToken)>();
			foreach (var step in path)
			{
				AddItem(result, alignedTags, source, target, step.Source, step.Target, step.Operation, step.Costs);
			}
			return (result, alignedTags);
		}

		private static void AddItem(EditDistance editDistance, List<(TagToken, TagToken)> alignedTags, IList<Token> source,
			IList<Token> target, int sourceIndex, int targetIndex, EditOperation operation, double costs)
		{
			editDistance.Add(new EditDistanceItem
			{
				Source = sourceIndex,
				Target = targetIndex,
				Operation = operation,
				Costs = costs,
				Resolution = ResolutionOf(operation)
			});
			if ((operation == EditOperation.Identity || operation == EditOperation.Change)
				&& source[sourceIndex] is TagToken sourceTag && target[targetIndex] is TagToken targetTag)
			{
				alignedTags.Add((sourceTag, targetTag));
			}
		}

		private static EditDistanceResolution ResolutionOf(EditOperation operation)
		{
			switch (operation)
			{
				case EditOperation.Change:
					return EditDistanceResolution.Substitution;
				case EditOperation.Delete:
				case EditOperation.Insert:
					return EditDistanceResolution.Deletion;
				default:
					return EditDistanceResolution.None;
			}
		}

		private static double ChangeCost(Token source, Token target, BuiltinRecognizers autoSubstitutions, bool normalize,
			bool smallChangeAdjustment)
		{
			string sourceText = Normalized(source.Text, normalize);
			string targetText = Normalized(target.Text, normalize);
			if (source.Type == target.Type && string.Equals(sourceText, targetText, StringComparison.Ordinal))
			{
				return 0;
			}
			if (source.IsPlaceable && target.IsPlaceable && source.Type == target.Type
				&& (RecognizerOf(source.Type) & autoSubstitutions) != BuiltinRecognizers.RecognizeNone)
			{
				return 0;
			}
			if (smallChangeAdjustment && source.IsWord && target.IsWord)
			{
				int longer = Math.Max(sourceText.Length, targetText.Length);
				int changed = CharacterDistance(sourceText, targetText);
				// A word changed in at most a third of its characters is a small change: it costs that share.
				if (longer > 0 && changed * 3 <= longer)
				{
					return (double)changed / longer;
				}
			}
			return ChangeCosts;
		}

		private static string Normalized(string text, bool normalize)
		{
			text = text ?? string.Empty;
			return normalize ? text.Normalize(NormalizationForm.FormKC) : text;
		}

		private static BuiltinRecognizers RecognizerOf(TokenType type)
		{
			switch (type)
			{
				case TokenType.Date:
					return BuiltinRecognizers.RecognizeDates;
				case TokenType.Time:
					return BuiltinRecognizers.RecognizeTimes;
				case TokenType.Number:
					return BuiltinRecognizers.RecognizeNumbers;
				case TokenType.Acronym:
					return BuiltinRecognizers.RecognizeAcronyms;
				case TokenType.Variable:
					return BuiltinRecognizers.RecognizeVariables;
				case TokenType.Measurement:
					return BuiltinRecognizers.RecognizeMeasurements;
				case TokenType.AlphaNumeric:
					return BuiltinRecognizers.RecognizeAlphaNumeric;
				default:
					return BuiltinRecognizers.RecognizeNone;
			}
		}

		private static int CharacterDistance(string a, string b)
		{
			var previous = new int[b.Length + 1];
			var current = new int[b.Length + 1];
			for (int j = 0; j <= b.Length; j++)
			{
				previous[j] = j;
			}
			for (int i = 1; i <= a.Length; i++)
			{
				current[0] = i;
				for (int j = 1; j <= b.Length; j++)
				{
					int change = previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1);
					current[j] = Math.Min(change, Math.Min(previous[j] + 1, current[j - 1] + 1));
				}
				var swap = previous;
				previous = current;
				current = swap;
			}
			return previous[b.Length];
		}
	}
}
