#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	using System;
	using java.lang;

	#region BlockMarkers

	/// <summary> Block markers.</summary>
	public sealed class BlockMarkers
	{
		/// <summary> Start marker.</summary>
		private readonly string start;
		
		/// <summary> End marker.</summary>
		private readonly string end;
		
		/// <summary> Creates new <code>BlockMarkers</code>.
		/// 
		/// </summary>
		/// <param name="start">start marker.
		/// 
		/// </param>
		/// <param name="end">end marker.
		/// </param>
		public BlockMarkers(string start, string end)
		{
			Assert.Require(start != null, "start can't be null");
			Assert.Require(end != null, "end can't be null");
			
			this.start = start;
			this.end = end;
		}
		
		/// <summary> Determines if the specified line is a start marker.
		/// 
		/// </summary>
		/// <param name="line">the line.
		/// 
		/// </param>
		/// <returns> <code>true</code> iff the line is a start marker.
		/// </returns>
		public bool isStart(FingerprintBuilder line)
		{
			Assert.Require(line != null, "line can't be null");
			
			// This is a prefix test. Marker "START" also matches a line that begins "STARTUP".
			return line.StartsWith(this.start);
		}
		
		/// <summary> Determines if the specified line is an end marker.
		/// 
		/// </summary>
		/// <param name="line">the line.
		/// 
		/// </param>
		/// <returns> <code>true</code> iff the line is an end marker.
		/// </returns>
		public bool isEnd(FingerprintBuilder line)
		{
			Assert.Require(line != null, "line can't be null");
			
			return line.StartsWith(end);
		}
		
		/// <summary> Returns a String representation of this object.
		/// 
		/// </summary>
		/// <returns> a string representation.
		/// </returns>
		public override string ToString()
		{
			// Produces "start:end", the same form that Parse accepts.
			return new java.lang.StringBuffer().append(start).append(":").append(end).ToString();
		}
		
		/// <summary> Gets block markers from the specified String.
		/// 
		/// </summary>
		/// <param name="str">the string form of the markers.
		/// 
		/// </param>
		/// <returns> the block markers.
		/// </returns>
		static internal BlockMarkers Parse(string str)
		{
			Assert.Require(str != null, "s can't be null");
			
			// The split happens at the first colon, so the end marker may itself contain colons.
			// For example, "a:b:c" gives start "a" and end "b:c".
			int i = str.IndexOf(':');
			
			// This rejects both a missing colon (-1) and a colon at index 0, which would leave the
			// start marker empty.
			Assert.Require(i > 0, "invalid block markers");
			
			// Both halves are trimmed before the checks below, so whitespace-only markers such as
			// " : x" are rejected.
			string start = str.Substring(0, i).Trim();
			string end = str.Substring(i + 1).Trim();
			
			Assert.Require(start.Length > 0, "invalid block markers");
			Assert.Require(end.Length > 0, "invalid block markers");
			
			return new BlockMarkers(start, end);
		}
	}
	#endregion
}

#pragma warning restore 1591
