/*
 * Turns an employee into an HTML page with PDF417 barcode images. Generate serializes the employee
 * into tagged text, cuts it into pieces of at most about 1200 characters, draws each piece as a
 * GIF through GenerateBitmap, and then fills the embedded template's placeholders line by line.
 * The images and the page go into a shared temp folder under CommonApplicationDataFolder, named by
 * employee ID. The BarCode attribute on a class and its properties decides what text is produced.
 * StringToHex and HexToString convert between text and space-separated hex in code page 1251.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

namespace RenlaRix.Html
{
	public class HtmlBuilder
	{
		public static string Generate(RenlaRix.Data.Employee emp) 
		{
			string res =  string.Empty;

			if (!Directory.Exists(SystemVariables.CommonApplicationDataFolder + @"temp"))
			{
				Directory.CreateDirectory(SystemVariables.CommonApplicationDataFolder + @"temp");
			}

			string s = Obfuscate(emp);

			ArrayList arr = new ArrayList();

			// Splits the text into equal chunks. For example, 2500 characters give count =
			// ceiling(2.08) = 3 and extent = 833 + 1 = 834. The loop then takes 834 and 834, stops
			// when 832 / 834 is 0, and the leftover 832 characters become the last chunk. The +1
			// keeps every chunk at or under 1200.
			decimal count = (decimal)s.Length/1200;
			count = decimal.Ceiling(count);

			int extent = s.Length/(int)count + 1;

			while (s.Length/extent >= 1)
			{
				arr.Add(s.Substring(0, extent));
				s = s.Remove(0, extent);
			}

			if (s.Length > 0)
			{
				arr.Add(s);
			}

			int num = 1;
			StringBuilder sb = new StringBuilder();
			Bitmap b;

			foreach (string code in arr)
			{
				b = GenerateBitmap(code, 2, 2);	
			    
				// Files are named by employee ID and chunk number, so a new run for the same
				// employee overwrites its earlier images.
				// Saved through a FileStream: the path is resolved as every other file path is (Mono's image
				// encoder would take the backslashes literally).
				using (FileStream gif = new FileStream(SystemVariables.CommonApplicationDataFolder + @"temp\" + emp.ID.ToString() + @"_" + num.ToString() + @".gif", FileMode.Create))
				{
					b.Save(gif, ImageFormat.Gif);
				}
				b.Dispose();

				// Each image becomes its own left-aligned block, with the absolute file path as
				// its src. The blocks are joined in chunk order, so the barcodes appear in the
				// same order as the serialized text.
				sb.AppendFormat(@"<div style=""text-align:left;padding-bottom:10px;""><img src=""{0}"" /></div>", SystemVariables.CommonApplicationDataFolder + @"temp\" + emp.ID.ToString() + @"_" + num.ToString() + @".gif");

				num++;
			}

			res = SystemVariables.CommonApplicationDataFolder + @"temp\" + emp.ID.ToString() + @".html";

			// The template is read and written in code page 1251. Each placeholder is an HTML
			// comment that is replaced wherever it appears on a line, and lines without
			// placeholders are copied as they are.
			using (Stream rr = (typeof(HtmlBuilder)).Assembly.GetManifestResourceStream("RenlaRix.Templates.Employee.htm"))
			{
				using (StreamWriter writer = new StreamWriter(res, false, Encoding.GetEncoding(1251)))
				{

					StreamReader s3 = new StreamReader(rr, Encoding.GetEncoding(1251));

					string str;

					while ((str = s3.ReadLine()) != null)
					{
						if (str.IndexOf("<!--IMG-->") != -1)
						{
							str = str.Replace("<!--IMG-->", sb.ToString());
						}
						if (str.IndexOf("<!--FIO-->") != -1)
						{
							str = str.Replace("<!--FIO-->", emp.FIO);
						}
						if (str.IndexOf("<!--Birthdate-->") != -1)
						{
							// "-" is used when there is no birth date.
							str = str.Replace("<!--Birthdate-->", emp.Birthdate.HasValue ? emp.Birthdate.Value.ToLongDateString() : "-");
						}
						if (str.IndexOf("<!--SNILS-->") != -1)
						{
							str = str.Replace("<!--SNILS-->", emp.SNILS);
						}
						if (str.IndexOf("<!--Organisation-->") != -1)
						{
							// The organisation, subdivision, post and dates all come from the last
							// entry in EmployeeRecords. When the list is null or empty, "-" is
							// written. A missing subdivision or post object gives a null
							// replacement, which clears the placeholder.
							str = str.Replace("<!--Organisation-->", emp.EmployeeRecords != null && emp.EmployeeRecords.Count > 0 ? emp.EmployeeRecords[emp.EmployeeRecords.Count - 1].Organisation : "-");
						}
						if (str.IndexOf("<!--Subdivision-->") != -1)
						{
							str = str.Replace("<!--Subdivision-->", emp.EmployeeRecords != null && emp.EmployeeRecords.Count > 0 ? emp.EmployeeRecords[emp.EmployeeRecords.Count - 1].RecordSubdivision?.Name : "-");
						}
						if (str.IndexOf("<!--Post-->") != -1)
						{
							str = str.Replace("<!--Post-->", emp.EmployeeRecords != null && emp.EmployeeRecords.Count > 0 ? emp.EmployeeRecords[emp.EmployeeRecords.Count - 1].RecordPost?.Name : "-");
						}
						if (str.IndexOf("<!--Date1-->") != -1)
						{
							str = str.Replace("<!--Date1-->", emp.EmployeeRecords != null && emp.EmployeeRecords.Count > 0 ? emp.EmployeeRecords[emp.EmployeeRecords.Count - 1].DateBeginValue.ToLongDateString() : "-");
						}
						if (str.IndexOf("<!--Date2-->") != -1)
						{
							// Writes "-" both when there are no records and when the last record
							// has no end date.
							str = str.Replace("<!--Date2-->", emp.EmployeeRecords != null && emp.EmployeeRecords.Count > 0 ? emp.EmployeeRecords[emp.EmployeeRecords.Count - 1].DateEndHasValue ? emp.EmployeeRecords[emp.EmployeeRecords.Count - 1].DateEndValue.ToLongDateString() : "-" : "-");
						}
						if (str.IndexOf("<!--Created-->") != -1)
						{
							str = str.Replace("<!--Created-->", DateTime.Now.ToLongDateString());
						}
						if (str.IndexOf("<!--UZ-->") != -1)
						{
							str = str.Replace("<!--UZ-->", SystemVariables.MainForm.CurrentUser.UZ.Name);
						}
						if (str.IndexOf("<!--Person-->") != -1)
						{
							str = str.Replace("<!--Person-->", SystemVariables.MainForm.CurrentUser.Post + ", " + SystemVariables.MainForm.CurrentUser.FIO);
						}
				
						writer.WriteLine(str);
					}

					writer.WriteLine();
					writer.Flush();
					writer.Close();
				}
				rr.Close();

				// Returns the path of the written HTML file.
				return res;
			}
		}

		/// <summary>
		/// Draws the PDF417 symbol pixel by pixel, with each module taking hscale × vscale pixels.
		/// OutBits holds packed rows, most significant bit first. For example, BitColumns = 20
		/// gives bytesInRow = 19 / 8 + 1 = 3.
		/// </summary>
		private static Bitmap GenerateBitmap(string barcodeText, int hscale, int vscale)
		{
			Pdf417lib dll=new Pdf417lib();
			dll.setText(barcodeText);
			dll.Options = 128;
			dll.paintCode();
			Bitmap b=new Bitmap(dll.BitColumns * hscale, dll.CodeRows * vscale);
			Graphics g=Graphics.FromImage(b);
			sbyte[] bits=dll.OutBits;
			int bytesInRow = (dll.BitColumns - 1) / 8 + 1;
			int r=-1;
			int c=0;
			for(int i=0;i<bits.Length;++i)
			{
				// A new row starts at every bytesInRow-th byte.
				if (i % bytesInRow == 0)
				{
					r++;
					c=0;
				}
				int sh=bits[i];
				for(int j=7;j>=0;--j)
				{
					int val= (int)Math.Pow(2, j);
					if ((sh & val) != 0)
					{
						// A set bit is painted white and a clear bit black.
						g.FillRectangle(Brushes.White, c * hscale, r * vscale, hscale, vscale);
					}
					else
					{
						g.FillRectangle(Brushes.Black, c *hscale, r * vscale, hscale, vscale);
					}
					c++;
					// Stops at BitColumns, so the padding bits in a row's last byte are not drawn.
					if (c == dll.BitColumns)
						break;
				}
			}
			g.Dispose();
			return b;
		}

		/// <summary>
		/// Recursively writes the object as nested tags, using the BarCode attributes. For example,
		/// the output looks like &lt;E&gt;&lt;F&gt;value&lt;/F&gt;&lt;/E&gt;. The class itself must
		/// carry BarCode, or reading its Tag throws a NullReferenceException.
		/// </summary>
		private static string Obfuscate(object item)
		{
			StringBuilder sb = new StringBuilder();

			string beginTag = ((BarCode)Attribute.GetCustomAttribute(item.GetType(), typeof(BarCode))).Tag;

			sb.AppendFormat("<{0}>", beginTag);

			System.Reflection.PropertyInfo[] props = item.GetType().GetProperties();

			foreach (System.Reflection.PropertyInfo prop in props)
			{
				// Only properties that have both a getter and a setter and carry BarCode are
				// written. A null Value or Link still produces an empty tag pair.
				if (prop.CanRead && prop.CanWrite)
				{
					BarCode b = (BarCode)Attribute.GetCustomAttribute(prop, typeof(BarCode));
					if (b != null)
					{
						sb.AppendFormat("<{0}>", b.Tag);

						if (b.Type == ElementType.Value)
						{
							if (prop.GetValue(item, null) != null)
							{
								if (b.Encode)
								{
									// With Encode set, the value is written as hex bytes in code
									// page 1251 instead of plain text.
									sb.Append(StringToHex(prop.GetValue(item, null).ToString()));	
								}
								else
								{
									sb.Append(prop.GetValue(item, null).ToString());	
								}
							}
						}
						else if (b.Type == ElementType.Link)
						{
							object l = prop.GetValue(item, null);
							if (l != null)
							{
								// A linked object is written only as its ID property, not in full.
								System.Reflection.PropertyInfo p = l.GetType().GetProperty("ID");
								sb.Append(p.GetValue(l, null).ToString());
							}
						}
						else if (b.Type == ElementType.List)
						{
							IList list;
							list = (IList)prop.GetValue(item, null);

							if (list != null)
							{
								foreach (object a in list)
								{
									// Each list element is serialized with its own class tag,
									// inside the property's tag.
									sb.Append(Obfuscate(a));
								}
							}
						}
						else if (b.Type == ElementType.Class)
						{
							sb.Append(Obfuscate(prop.GetValue(item, null)));
						}
						sb.AppendFormat("</{0}>", b.Tag);
					}
				}
			}

			sb.AppendFormat("</{0}>", beginTag);

			return sb.ToString();
		}

		/// <summary>
		/// Each byte becomes uppercase hex with no leading zero, separated by single spaces. For
		/// example, "AB" becomes "41 42", and byte 10 becomes "A".
		/// </summary>
		public static string StringToHex(string value)
		{
			string result = "";
			byte[] bytes = Encoding.GetEncoding(1251).GetBytes(value);
			for(int i=0;i<bytes.Length;i++)
			{
				if (i != bytes.Length - 1)
				{
					result += bytes[i].ToString("X") + " ";
				}
				else
				{
					result += bytes[i].ToString("X");
				}
			}

			return result;
		}

		/// <summary>
		/// Reverses StringToHex by splitting on single spaces and parsing each part as base 16.
		/// </summary>
		public static string HexToString(string value)
		{
			string[] bins = value.Split(new char[]{' '});
			byte[] bytes = new byte[bins.Length];
			for(int i=0; i<bins.Length; i++)
			{
				bytes[i] = (byte)Convert.ToInt32(bins[i], 16);
			}
			return Encoding.GetEncoding(1251).GetString(bytes);	
		}
	}

	/// <summary>
	/// Set on a class to give its outer tag, and on a property to give its tag, how it is written
	/// and whether it is hex-encoded.
	/// </summary>
	public class BarCode : Attribute
	{
		protected string iTag;
		protected ElementType iType;
		protected bool iEncode;

		/// <summary>
		/// This form leaves Encode false, so the value is written as plain text.
		/// </summary>
		public BarCode(string t, ElementType y)
		{
			iTag = t;
			iType = y;
		}

		public BarCode(string t, ElementType y, bool e)
		{
			iTag = t;
			iType = y;
			iEncode = e;
		}

		public string Tag
		{
			get { return iTag; }
			set { iTag = value;}
		}

		public ElementType Type
		{
			get {return iType;}
			set {iType = value;}
		}

		public bool Encode
		{
			get {return iEncode;}
			set {iEncode = value;}
		}
	}

	/// <summary>
	/// How a property is written into the barcode text and the Excel export
	/// </summary>
	public enum ElementType
	{
		Value,
		Link,
		List,
		Class
	}

}
