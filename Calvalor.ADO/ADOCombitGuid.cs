using System;

namespace Calvalor.ADO
{
    /// <summary>
    /// Holds a GUID as 32 lowercase hex characters in the byte order SQL Server uses for binary
    /// GUID text: the first three groups are byte-reversed and the last two are kept as written.
    /// </summary>
    [Serializable]
    public class ADOCombitGuid : IConvertible
    {
        /// <summary>
        /// True for null, whitespace, wrong-length text and Guid.Empty. For Guid.Empty the text is
        /// still filled, so an empty instance can still carry 32 zeros.
        /// </summary>
        public bool IsEmpty { get; }

        /// <summary>
        /// Starts as string.Empty so ToString, Equals and GetHashCode never see null on the empty
        /// path.
        /// </summary>
        private readonly string combitGuid = string.Empty;

        public ADOCombitGuid()
        {
            IsEmpty = true;
        }

        public ADOCombitGuid(Guid guid)
        {
            // Guid.Empty is flagged as empty but still converted below, so ToString gives 32 zeros
            // rather than an empty string.
            if (Equals(guid, Guid.Empty))
            {
                IsEmpty = true;
            }

            combitGuid = GuidToCombitGuid(guid);
        }

        public ADOCombitGuid(Guid? guid)
        {
            if (guid == null)
            {
                IsEmpty = true;
            }
            else
            {
                if (Equals(guid.Value, Guid.Empty))
                {
                    IsEmpty = true;
                }

                // Same rule as the Guid constructor: Guid.Empty is flagged empty but keeps its
                // 32-zero text.
                combitGuid = GuidToCombitGuid(guid.Value);
            }
        }

        /// <summary>
        /// Takes the hex text either bare (32 characters) or with the "0x" prefix (34 characters).
        /// Any other length leaves the text empty. The characters are not checked for being hex, so
        /// a bad character only fails when converted to Guid.
        /// </summary>
        public ADOCombitGuid(string guid)
        {
            // Nulll
            if (string.IsNullOrWhiteSpace(guid))
            {
                IsEmpty = true;
            }
            // Zeichen
            else if (guid.Length < 32)
            {
                // Checked before the "0x" branch, so a prefixed value shorter than 32 is rejected
                // here.
                IsEmpty = true;
            }
            // MS SQL Server CombitGuid mit '0x' vor CombitGuid 
            else if (guid.StartsWith("0x"))
            {
                if (guid.Length != 34)
                {
                    IsEmpty = true;
                }
                else
                    combitGuid = guid.ToLower().Substring(2);
            }
            // Zeichen
            else if (guid.Length > 32)
            {
                IsEmpty = true;
            }
            else
                combitGuid = guid.ToLower();
        }

        /// <summary>
        /// Returns null instead of an empty instance, so callers can map the result straight to a
        /// SQL null.
        /// </summary>
        public static ADOCombitGuid? NullableConvert(string guid)
        {
            if (string.IsNullOrWhiteSpace(guid))
            {
                return null;
            }

            var combit = new ADOCombitGuid(guid);

            return combit.IsEmpty ? null : combit;
        }

        public static ADOCombitGuid? NullableConvert(Guid? guid)
        {
            // Empty and null are caught here, so the IsEmpty check below is only a second guard.
            if (guid == null || Equals(guid, Guid.Empty))
            {
                return null;
            }

            var combit = new ADOCombitGuid(guid);

            return combit.IsEmpty ? null : combit;
        }

        /// <summary>
        /// Byte-swaps the "D" text. For example, 00112233-4455-6677-8899-aabbccddeeff becomes
        /// 33221100554477668899aabbccddeeff: groups 1 to 3 are reversed byte by byte, and groups 4
        /// and 5 are joined unchanged.
        /// </summary>
        private static string GuidToCombitGuid(Guid guid)
        {
            // In "D" form the dashes sit at 8, 13, 18 and 23. The substring offsets below skip
            // them: 9/11 are group 2, 14/16 are group 3, 19 is group 4 and 24 is group 5.
            var value = guid.ToString("D");
            value = value.ToLower();

            var format = "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}";

            var result = string.Format(format,
                value.Substring(6, 2),
                value.Substring(4, 2),
                value.Substring(2, 2),
                value.Substring(0, 2),
                value.Substring(11, 2),
                value.Substring(9, 2),
                value.Substring(16, 2),
                value.Substring(14, 2),
                value.Substring(19, 4),
                value.Substring(24, 12)
            );
            return result;
        }

        /// <summary>
        /// Reverses GuidToCombitGuid. A null or empty-text instance gives Guid.Empty. Text that is
        /// not hex makes the Guid constructor throw a FormatException.
        /// </summary>
        public static implicit operator Guid(ADOCombitGuid? adoCombitGuid)
        {

            var combitGuid = adoCombitGuid?.combitGuid;

            if (string.IsNullOrWhiteSpace(combitGuid))
                return Guid.Empty;

            // The single-character pairs rebuild bytes 3,2,1 and the last Substring(0, 2) adds
            // byte 0, giving the original first group. For 33221100... the result is 00112233.
            var part1 =
                string.Format("{0}{1}{2}{3}{4}{5}{6}",
                    combitGuid.Substring(6, 1),
                    combitGuid.Substring(7, 1),
                    combitGuid.Substring(4, 1),
                    combitGuid.Substring(5, 1),
                    combitGuid.Substring(2, 1),
                    combitGuid.Substring(3, 1),
                    combitGuid.Substring(0, 2)
                );

            var part2 = string.Format("{0}{1}", combitGuid.Substring(10, 2), combitGuid.Substring(8, 2));
            var part3 = string.Format("{0}{1}", combitGuid.Substring(14, 2), combitGuid.Substring(12, 2));
            var part4 = string.Format("{0}", combitGuid.Substring(16, 4));
            var part5 = string.Format("{0}", combitGuid.Substring(20, 12));

            var format = "{0}-{1}-{2}-{3}-{4}";

            // ToUpper only changes the text form. The Guid constructor accepts either case, so the
            // result is the same value.
            var result = string.Format(format, part1, part2, part3, part4, part5).ToUpper();

            return new Guid(result);
        }

        public override string ToString()
        {
            return combitGuid;
        }

        /// <param name="option">T = ToString, S = SQLString</param>
        public string ToString(string option)
        {
            switch (option.ToLower())
            {
                case "s":
                    if (string.IsNullOrWhiteSpace(combitGuid))
                    {
                        // Returns the SQL literal null so the value can be inserted directly into
                        // SQL text.
                        return "null";
                    }
                    return $"0x{combitGuid}";
            }

            return combitGuid;
        }

        /// <summary>
        /// Returns the "0x..." text, not a Guid or byte array, so the record layer gets a binary
        /// literal string. Empty text gives null.
        /// </summary>
        internal object? ToRecordDBValue()
        {
            if (string.IsNullOrWhiteSpace(combitGuid))
            {
                return null;
            }
            return ToString("S");
        }

        /// <summary>
        /// Equality is by hex text only. A Guid.Empty instance (32 zeros) is therefore not equal to
        /// a parameterless one (empty text), even though both are IsEmpty.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null)
                return false;

            if (obj is ADOCombitGuid combitGuid)
                return this.combitGuid == combitGuid.combitGuid;

            return false;
        }

        public override int GetHashCode()
        {
            return combitGuid.GetHashCode();
        }

        #region IConvertible Methoden

        /// <summary>
        /// Gibt immer TypeCode.Object zurück
        /// </summary>
        /// <returns></returns>
        public TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Eine boolesche Wert, der dem Typ der Instanz entspricht, sofern der Typ der Instanz ein boolescher Wert ist, 
        /// oder der andernfalls das Ergebnis des Aufrufs der Convert.ToBoolean(Object, IFormatProvider)-Methode ist, wobei die AssemblyQualifiedName-Klasse als Argument verwendet wird.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public bool ToBoolean(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein 8-Bit-Ganzzahl ohne Vorzeichen. 
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public byte ToByte(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein Unicode-Zeichen. 
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public char ToChar(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein DateTime-Instanz entspricht. 
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public DateTime ToDateTime(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein Dezimalzahl entspricht.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public decimal ToDecimal(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein Gleitkommazahl mit doppelter Genauigkeit.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public double ToDouble(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein 16-Bit-Ganzzahl mit Vorzeichen.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public short ToInt16(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein 32-Bit-Ganzzahl mit Vorzeichen.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public int ToInt32(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein 64-Bit-Ganzzahl mit Vorzeichen.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public long ToInt64(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein 8-Bit-Ganzzahl mit Vorzeichen.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public sbyte ToSByte(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Eine Gleitkommazahl mit einfacher Genauigkeit.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public float ToSingle(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Gibt die wert der CombitGUID zurück
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        ///  wert der CombitGUID.
        /// </returns>
        public string ToString(IFormatProvider? provider)
        {
            return ToString();
        }

        /// <summary>
        /// Konvertiert das Wert dieser Instanz in ein Object der angegebene conversionType, indem die angegebenen Formatierungsinformationen verwendet werden.
        /// </summary>
        /// <param name="conversionType"> Typ, in den dieser Wert umgewandelt werden soll. </param>
        /// <param name="provider">Eine IFormatProvider -Schnittstelle, die formatabhängige Informationen zum zurückgegebenen Typ bereitstellt</param>
        /// <returns>
        /// Ein "conversionType"- Objekt, dessen Wert äquivalent zu dem Wert dieser Instanz ist.
        /// </returns>
        public object ToType(Type conversionType, IFormatProvider? provider)
        {
            if (conversionType == typeof(string))
            {
                return ToString();
            }
            if (conversionType == typeof(Guid))
            {
                return (Guid)this;
            }
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein 16-Bit-Zahl ohne Vorzeichen.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public ushort ToUInt16(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein 32-Bit-Ganzzahl ohne Vorzeichen.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public uint ToUInt32(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }

        /// <summary>
        /// Nicht unterstützt
        /// </summary>
        /// <param name="provider">Informationen zur formatabhängigen Konvertierung</param>
        /// <returns>
        /// Ein 64-Bit-Ganzzahl ohne Vorzeichen.
        /// </returns>
        /// <exception cref="InvalidCastException">
        /// GetType().AssemblyQualifiedName entspricht nicht System.IConvertible.
        /// -or-
        /// Die angeforderte Konvertierung wird nicht unterstützt.
        /// </exception>
        public ulong ToUInt64(IFormatProvider? provider)
        {
            throw new InvalidCastException();
        }
        #endregion IConvertible Methoden
    }
}
