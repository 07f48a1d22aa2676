using System;
using System.Collections.Generic;
using System.Linq;

namespace EzeScan.PluginUtils.Common
{
	public static class ArrayUtil
	{
		/// <summary>
		/// Return the length of an array. A null value will return a length of 0.
		/// </summary>
		/// <typeparam name="T">The type of array</typeparam>
		/// <param name="array">The input array</param>
		/// <returns>The number of items in the array</returns>
		public static int Length<T>(T[] array)
		{
			if (array == null)
			{
				return 0;
			}
			return array.Length;
		}

		/// <summary>
		/// Combine the items of two arrays to create a new array with all items of both arrays
		/// </summary>
		/// <typeparam name="T">The input array type</typeparam>
		/// <param name="first_array">The first input array</param>
		/// <param name="second_array">The second input array</param>
		/// <returns>An array containing the combined list of items from both arrays</returns>
		public static T[] Combine<T>(T[] first_array, T[] second_array)
		{
			// Create an empty output array
			T[] output = new T[0];

			// Get the lengths of of the input arrays
			int first_length = Length(first_array);
			int second_length = Length(second_array);

			// Create an output array with sufficient capacity for all items from both input arrays
			Array.Resize(ref output, first_length + second_length);

			// Copy all from the first array to the output array
			for (int i = 0; i < first_length; i++)
			{
				output[i] = first_array[i];
			}

			// Copy all items from teh second array to the end of the output array
			for (int i = 0; i < second_length; i++)
			{
				output[first_length + i] = second_array[i];
			}

			return output;
		}

		/// <summary>
		/// Convert the items of one array into the items of another array.
		/// </summary>
		/// <remarks>
		/// To reduce overheap and avoid evaluating the expression each time, it would be better to store 
		/// convert method as a Converter<MyClass, MyOtherClass> object
		/// </remarks>
		/// <typeparam name="T">The type of input array</typeparam>
		/// <typeparam name="TOutput">The type of output array</typeparam>
		/// <param name="input_array">The input array</param>
		/// <param name="converter">A converter that specifies how to convert items in the first type to those in the second type, for example: (input) => { return output; });</param>
		/// <returns>An array of the input array items converting into the new type</returns>
		public static TOutput[] Convert<T, TOutput>(T[] input_array, Converter<T, TOutput> converter)
		{
			// A null or empty input gives a new empty array, never null.
			if (Length(input_array) > 0)
			{
				return Array.ConvertAll(input_array, converter);
			}
			else
			{
				return new TOutput[0];
			}
		}

		/// <summary>
		/// Check to see if the item is contained within this array
		/// </summary>
		/// <param name="array">The array to test</param>
		/// <param name="value">The value to test for</param>
		/// <returns>True if the value is in the in the array</returns>
		public static bool Contains(string[] array, string value)
		{
			if (array == null)
			{
				return false;
			}
			// Compares using the current culture and ignoring case, so "ABC" matches "abc".
			return array.Contains(value, StringComparer.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Check to see if the item is contained within this array
		/// </summary>
		/// <param name="array">The array to test</param>
		/// <param name="value">The value to test for</param>
		/// <returns>True if the value is in the in the array</returns>
		public static bool Contains<T>(T[] array, T value)
		{
			if (array == null)
			{
				return false;
			}
			return array.Contains(value);
		}

		/// <summary>
		/// Create a copy of the array containing a clone of each item
		/// </summary>
		/// <typeparam name="T">The type of object in the array - must be derived from cloneable</typeparam>
		/// <param name="array">The array</param>
		/// <returns>The copy of the array, or null if the array is null</returns>
		/// <example>string[] my_copy_array = ArrayUtil.Clone(my_array);</example>
		public static T[] Clone<T>(T[] array)
			where T : ICloneable
		{
			if (array == null)
			{
				return null;
			}
			// Each item is cloned, so the copy shares no items that clone deeply.
			return array.Select(item => (T)item.Clone()).ToArray();
		}

		/// <summary>
		/// Append an item to the end of an array
		/// </summary>
		/// <typeparam name="T">The type of item in the array</typeparam>
		/// <param name="array">The array containing the item(s)</param>
		/// <param name="new_value">New value to be appended to the array</param>
		/// <example>ArrayUtil.Append(ref my_array, "Hello");</example>
		public static void Append<T>(ref T[] array, T new_value)
		{
			// A null array becomes a one-item array.
			if (array == null)
			{
				array = new T[] { new_value };
				return;
			}

			// Resizing allocates a new array, so other references to the old array do not see the
			// new item.
			Array.Resize(ref array, array.Length + 1);
			array[array.GetUpperBound(0)] = new_value;
		}

		/// <summary>
		/// Find the index of an object within an array
		/// </summary>
		/// <typeparam name="T">The type of object contained in the array</typeparam>
		/// <param name="array">The array to check</param>
		/// <param name="object_to_find">The object to find in the array</param>
		/// <returns>The zero based index of the item in the array, or -1 if the object was not found</returns>
		public static int IndexOf<T>(T[] array, T object_to_find)
		{
			if (array == null)
			{
				return -1;
			}
			return Array.IndexOf(array, object_to_find);
		}

		/// <summary>
		/// Delete an item at a specified index from an array
		/// </summary>
		/// <typeparam name="T">The type of item in the array</typeparam>
		/// <param name="array">The array to delete from</param>
		/// <param name="index_to_delete">The index of the item to be deleted</param>
		public static void Delete<T>(ref T[] array, int index_to_delete)
		{
			// A null array becomes empty; a negative index leaves the array unchanged.
			if (array == null)
			{
				array = new T[0];
				return;
			}

			if (index_to_delete < 0)
			{
				return;
			}

			// Move the items down the array
			for (int i = index_to_delete + 1; i < array.Length; i++)
			{
				array[i - 1] = array[i];
			}

			// Resize the array
			if ((index_to_delete >= 0) && (index_to_delete < array.Length))
			{
				Array.Resize(ref array, array.Length - 1);
			}
		}

		/// <summary>
		/// Delete an object from an array
		/// </summary>
		/// <typeparam name="T">The type of item in the array</typeparam>
		/// <param name="array">The array to delete from</param>
		/// <param name="object_to_find">The object to be deleted</param>
		public static void Delete<T>(ref T[] array, T object_to_find)
		{
			// Find the object in the array
			int index = IndexOf(array, object_to_find);

			// If found in the array, delete the item at the index
			if (index > -1)
			{
				Delete(ref array, index);
			}
		}

		/// <summary>
		/// Return an array with any empty values removed from the original array
		/// </summary>
		public static string[] RemoveEmptyValues(string[] string_array)
		{
			if (string_array == null)
			{
				return new string[0];
			}
			else
			{
				return string_array.Where(s => !string.IsNullOrEmpty(s)).ToArray();
			}
		}

		/// <summary>
		/// Return just the array items specified by the array of index values specified
		/// </summary>
		public static T[] GetItemsAtIndexes<T>(T[] array, int[] indexes)
		{
			T[] output = new T[0];
			if ((Length(array) > 0) && (Length(indexes) > 0))
			{
				foreach (int selected_index in indexes)
				{
					// Indexes out of range are skipped and duplicates repeat items. Example:
					// [a,b,c] with [2,5,0,2] gives [c,a,c].
					if ((selected_index > -1) && (selected_index < Length(array)))
					{
						Append(ref output, array[selected_index]);
					}
				}
			}
			return output;
		}

		/// <summary>
		/// Return an array of the indexes of the items specified that exist in the the original array
		/// </summary>
		public static int[] GetIndexesOfItems<T>(T[] array, T[] items)
		{
			int[] output = new int[0];
			if ((Length(array) > 0) && (Length(items) > 0))
			{
				// Items not found are skipped; a repeated item gives its first index again.
				foreach (T item in items)
				{
					int found_index = IndexOf(array, item);
					if (found_index > -1)
					{
						Append(ref output, found_index);
					}
				}
			}
			return output;
		}

		/// <summary>
		/// Split a string into a string array,  handling quoted strings correctly
		/// </summary>
		/// <param name="input_string">The input string</param>
		/// <param name="delimiter">The delimiter characters that separate the values</param>
		/// <param name="remove_quotes">If set the quote characters are removed from the string</param>
		/// <param name="limit">The maximum number of delimitted items to split the string into, or -1 for unlimited, 0 for no split</param>
		/// <param name="comparison">The compare method</param>
		/// <returns>An array of strings</returns>
		/// <example>string[] my_string_array = ArrayUtil.SplitExtended("\"abc,def\",efg,hij", ","); // result would be 3 items: "abc,def", "efg", "hij"</example>
		// Allows a single level of quotes to be processed
		// Otherwise Split(',') would replacts any comma within quotes with a split, and delimiters within quotes are ignored
		public static string[] SplitExtended(string input_string, string delimiter, bool remove_quotes = true, int limit = -1,
			StringComparison comparison = StringComparison.CurrentCultureIgnoreCase)
		{
			// Create a list of lists to handle the multiple paramters requested
			List<List<string>> lists = new List<List<string>>(256);
			// The list for the first value always exists, so an empty input or a limit of 0
			// returns one empty string.
			lists.Add(new List<string>(256));

			bool quote_was_last = false;
			bool inside_quotes = false;

			// Process the inupt string up to the point where the desired level of spilting will be reached
			if (limit != 0)
			{
				int current_list = 0;
				for (int chars_to_read = 0; chars_to_read < input_string.Length; chars_to_read++)
				{
					// Near the end of the string the window is shortened, so a partial delimiter
					// cannot match.
					string found_delimiter = input_string.Substring(chars_to_read, Math.Min(delimiter.Length, input_string.Length - chars_to_read));
					string found_characters = found_delimiter.Substring(0, 1);

					// Check if the remainder of the input string has to stay in the current string
					if (string.Compare(found_delimiter, delimiter, comparison) == 0)
					{
						// Process delimiter characters
						quote_was_last = false;
						// Once the limit is reached, later delimiters are kept as text. Example:
						// "a,b,c" with limit 2 gives "a" and "b,c".
						if (inside_quotes || ((limit > -1) && ((current_list + 1) >= limit)))
						{
							// The delimiter occured within quotes, or the current_list is the last to be split into
							if (current_list < lists.Count)
							{
								lists[current_list].Add(found_delimiter);
							}
						}
						else
						{
							// Prepare the next string to process and ignore the delimiter
							current_list++;
							lists.Add(new List<string>(256));

							// Has the resulting number of lists already been reached
							if ((limit > -1) && ((current_list + 1) >= limit))
							{
								// If so, then append the remainder of the input string to the current list
								if (current_list < lists.Count)
								{
									// The rest of the string is copied raw, so its quotes are not
									// processed or removed.
									lists[current_list].Add(input_string.Substring(chars_to_read + delimiter.Length));
								}

								// Quick exit of this loop - processing of the remainder of the input string has been done
								chars_to_read = input_string.Length;
							}
						}

						// If a multi-character delimeter was used we need to advance the character counter
						if (delimiter.Length > 1)
						{
							// Skips the rest of a multi-character delimiter so its characters are
							// not read again.
							chars_to_read += (delimiter.Length - 1);
						}
					}
					else
					{
						if (found_characters[0] == '"')
						{
							// Process quote characters
							if ((quote_was_last && remove_quotes) || !remove_quotes)
							{
								// The last character was quote - which signifies a quote was included in the text - do not skip it
								if (current_list < lists.Count)
								{
									lists[current_list].Add(found_characters);
								}
							}

							// Handle quote and delimiter
							quote_was_last = inside_quotes;
							inside_quotes = !inside_quotes;
						}
						else
						{
							// Process regular characters
							quote_was_last = false;
							if (current_list < lists.Count)
							{
								lists[current_list].Add(found_characters);
							}
						}
					}
				}
			}

			// Construct the resulting string array
			return lists.Select(l => String.Join("", l.ToArray())).ToArray();
		}

		/// <summary>
		/// Sort the items within an array
		/// </summary>
		/// <param name="array">The array to be sorted</param>
		/// <param name="sort_ascending">Specify if the sort should be ascending or descending</param>
		/// <returns>The sorted array. The input array itself is sorted in place</returns>
		public static T[] Sort<T>(ref T[] array, bool sort_ascending = true)
		{
			// Sorts the caller's array in place; the return value is the same array, not a copy.
			Array.Sort(array);
			if (!sort_ascending)
			{
				Array.Reverse(array);
			}
			return array;
		}

		public static string[] Trim(string[] string_array)
		{
			if (string_array == null)
			{
				return new string[0];
			}
			else
			{
				// A null item throws; null arrays give an empty array.
				return string_array.Select(s => s.Trim()).ToArray();
			}
		}
	}
}
