using EzeScan.PluginUtils.Common;
using Xunit;

namespace Tests
{
	public class ArrayUtilTests
	{
		[Fact]
		public void SplitExtended_keeps_quoted_delimiters_and_honours_its_options()
		{
			Assert.Equal(new[] { "abc,def", "efg", "" }, ArrayUtil.SplitExtended("\"abc,def\",efg,", ","));
			Assert.Equal(new[] { "say \"hi\"", "x" }, ArrayUtil.SplitExtended("\"say \"\"hi\"\"\",x", ","));
			Assert.Equal(new[] { "\"a,b\"", "c" }, ArrayUtil.SplitExtended("\"a,b\",c", ",", remove_quotes: false));
			Assert.Equal(new[] { "a", "b,\"c\"" }, ArrayUtil.SplitExtended("a,b,\"c\"", ",", limit: 2));
			Assert.Equal(new[] { "a", "b:c" }, ArrayUtil.SplitExtended("a::b:c", "::"));
		}

		[Fact]
		public void Delete_leaves_the_array_alone_for_an_index_outside_it()
		{
			string[] array = { "a", "b", "c" };
			ArrayUtil.Delete(ref array, -1);
			ArrayUtil.Delete(ref array, 3);
			Assert.Equal(new[] { "a", "b", "c" }, array);
			ArrayUtil.Delete(ref array, 1);
			Assert.Equal(new[] { "a", "c" }, array);
		}

		[Fact]
		public void GetItemsAtIndexes_skips_indexes_out_of_range()
		{
			Assert.Equal(new[] { "c", "a", "c" }, ArrayUtil.GetItemsAtIndexes(new[] { "a", "b", "c" }, new[] { 2, 5, -1, 0, 2 }));
		}

		[Fact]
		public void Contains_ignores_case_for_strings()
		{
			Assert.True(ArrayUtil.Contains(new[] { "abc" }, "ABC"));
			Assert.False(ArrayUtil.Contains(new[] { "abc" }, "ab"));
		}

		[Fact]
		public void Sort_descending_sorts_the_callers_array_in_place()
		{
			int[] array = { 2, 3, 1 };
			ArrayUtil.Sort(ref array, false);
			Assert.Equal(new[] { 3, 2, 1 }, array);
		}
	}
}
