/*
 * Translates System.Drawing.Printing paper kinds into WPF print-schema page media size names
 * through a lookup table built once in the static constructor. CreatePrintTicket uses the result
 * to pick a matching media size from the printer's capabilities. The table is many-to-one, so it
 * cannot be reversed, and a kind that is listed with Unknown gives the same result as a kind
 * missing from the table.
 */
namespace DevExpress.Xpf.Diagram.Native {
    using System.Collections.Generic;
    using System.Printing;
    using System.Security;
    using System.Security.AccessControl;
    using DevExpress.Mvvm.Native;
    using DMS = System.Drawing.Printing;

    /// <summary>
    /// Internal static holder for the table and its single extension method.
    /// </summary>
    static class DiagramPageSizeExtensions {
        /// <summary>
        /// Keys are GDI+ paper kinds; values are names from the print schema used by
        /// System.Printing tickets and capabilities.
        /// </summary>
        static readonly Dictionary<DMS.PaperKind, PageMediaSizeName> PaperKindPageMediaSizeMapping;
        #region PM KIND / PAGE MEDIA SIZE mapping
        /// <summary>
        /// The CLR runs this once, before first use of the class. Adding an entry whose key is
        /// already present makes the initializer throw ArgumentException, which surfaces as
        /// TypeInitializationException here and on every later call.
        /// </summary>
        [SecuritySafeCritical]
        static DiagramPageSizeExtensions() {
            // Several kinds share one name: Tabloid, Ledger and Standard11x17 all give
            // NorthAmericaTabloid; A4 and A4Small give ISOA4; B4 and IsoB4 give ISOB4; B5 and
            // B5Extra give ISOB5Extra. Transverse kinds give Unknown, while Rotated kinds have
            // names of their own. Custom gives Unknown, so when CreatePrintTicket finds no
            // matching paper it looks for a capability named Unknown and otherwise builds a media
            // size from the measured dimensions.
            PaperKindPageMediaSizeMapping = new Dictionary<DMS.PaperKind, PageMediaSizeName>() {
                { DMS.PaperKind.Custom, PageMediaSizeName.Unknown },
                { DMS.PaperKind.Letter, PageMediaSizeName.NorthAmericaLetter},
                { DMS.PaperKind.LetterSmall, PageMediaSizeName.NorthAmericaLetter},
                { DMS.PaperKind.Tabloid, PageMediaSizeName.NorthAmericaTabloid},
                { DMS.PaperKind.Ledger, PageMediaSizeName.NorthAmericaTabloid},
                { DMS.PaperKind.Legal, PageMediaSizeName.NorthAmericaLegal},
                { DMS.PaperKind.Statement, PageMediaSizeName.NorthAmericaStatement},
                { DMS.PaperKind.Executive, PageMediaSizeName.NorthAmericaExecutive},
                { DMS.PaperKind.A3, PageMediaSizeName.ISOA3},
                { DMS.PaperKind.A4, PageMediaSizeName.ISOA4},
                { DMS.PaperKind.A4Small, PageMediaSizeName.ISOA4},
                { DMS.PaperKind.A5, PageMediaSizeName.ISOA5},
                { DMS.PaperKind.B4, PageMediaSizeName.ISOB4},
                { DMS.PaperKind.B5, PageMediaSizeName.ISOB5Extra},
                { DMS.PaperKind.Folio, PageMediaSizeName.OtherMetricFolio},
                { DMS.PaperKind.Quarto, PageMediaSizeName.NorthAmericaQuarto},
                { DMS.PaperKind.Standard10x14, PageMediaSizeName.NorthAmerica10x14},
                { DMS.PaperKind.Standard11x17, PageMediaSizeName.NorthAmericaTabloid},
                { DMS.PaperKind.Note, PageMediaSizeName.NorthAmericaNote},
                { DMS.PaperKind.Number9Envelope, PageMediaSizeName.NorthAmericaNumber9Envelope},
                { DMS.PaperKind.Number10Envelope, PageMediaSizeName.NorthAmericaNumber10Envelope},
                { DMS.PaperKind.Number11Envelope, PageMediaSizeName.NorthAmericaNumber11Envelope},
                { DMS.PaperKind.Number12Envelope, PageMediaSizeName.NorthAmericaNumber12Envelope},
                { DMS.PaperKind.Number14Envelope, PageMediaSizeName.NorthAmericaNumber14Envelope},
                { DMS.PaperKind.CSheet, PageMediaSizeName.NorthAmericaCSheet},
                { DMS.PaperKind.DSheet, PageMediaSizeName.NorthAmericaDSheet},
                { DMS.PaperKind.ESheet, PageMediaSizeName.NorthAmericaESheet},
                { DMS.PaperKind.DLEnvelope, PageMediaSizeName.ISODLEnvelope},
                { DMS.PaperKind.C5Envelope, PageMediaSizeName.ISOC5Envelope},
                { DMS.PaperKind.C3Envelope, PageMediaSizeName.ISOC3Envelope},
                { DMS.PaperKind.C4Envelope, PageMediaSizeName.ISOC4Envelope},
                { DMS.PaperKind.C6Envelope, PageMediaSizeName.ISOC6Envelope},
                { DMS.PaperKind.C65Envelope, PageMediaSizeName.ISOC6C5Envelope},
                { DMS.PaperKind.B4Envelope, PageMediaSizeName.ISOB4Envelope},
                { DMS.PaperKind.B5Envelope, PageMediaSizeName.ISOB5Envelope},
                { DMS.PaperKind.B6Envelope, PageMediaSizeName.Unknown},
                { DMS.PaperKind.ItalyEnvelope, PageMediaSizeName.OtherMetricItalianEnvelope},
                { DMS.PaperKind.MonarchEnvelope, PageMediaSizeName.NorthAmericaMonarchEnvelope},
                { DMS.PaperKind.PersonalEnvelope, PageMediaSizeName.NorthAmericaPersonalEnvelope},
                { DMS.PaperKind.USStandardFanfold, PageMediaSizeName.Unknown },
                { DMS.PaperKind.GermanStandardFanfold, PageMediaSizeName.NorthAmericaGermanStandardFanfold },
                { DMS.PaperKind.GermanLegalFanfold, PageMediaSizeName.NorthAmericaGermanLegalFanfold},
                { DMS.PaperKind.IsoB4, PageMediaSizeName.ISOB4},
                { DMS.PaperKind.JapanesePostcard, PageMediaSizeName.JapanHagakiPostcard},
                { DMS.PaperKind.Standard9x11, PageMediaSizeName.Unknown},
                { DMS.PaperKind.Standard10x11, PageMediaSizeName.Unknown},
                { DMS.PaperKind.Standard15x11, PageMediaSizeName.Unknown},
                { DMS.PaperKind.InviteEnvelope, PageMediaSizeName.OtherMetricInviteEnvelope},
                { DMS.PaperKind.LetterExtra, PageMediaSizeName.NorthAmericaLetterExtra},
                { DMS.PaperKind.LegalExtra, PageMediaSizeName.NorthAmericaLegalExtra},
                { DMS.PaperKind.TabloidExtra, PageMediaSizeName.NorthAmericaTabloidExtra},
                { DMS.PaperKind.A4Extra, PageMediaSizeName.ISOA4Extra},
                { DMS.PaperKind.LetterTransverse, PageMediaSizeName.Unknown},
                { DMS.PaperKind.A4Transverse, PageMediaSizeName.Unknown},
                { DMS.PaperKind.LetterExtraTransverse, PageMediaSizeName.Unknown },
                { DMS.PaperKind.APlus, PageMediaSizeName.Unknown},
                { DMS.PaperKind.BPlus, PageMediaSizeName.Unknown},
                { DMS.PaperKind.LetterPlus, PageMediaSizeName.NorthAmericaLetterPlus},
                { DMS.PaperKind.A4Plus, PageMediaSizeName.OtherMetricA4Plus},
                { DMS.PaperKind.A5Transverse, PageMediaSizeName.Unknown},
                { DMS.PaperKind.B5Transverse, PageMediaSizeName.Unknown},
                { DMS.PaperKind.A3Extra, PageMediaSizeName.ISOA3Extra},
                { DMS.PaperKind.A5Extra, PageMediaSizeName.ISOA5Extra},
                { DMS.PaperKind.B5Extra, PageMediaSizeName.ISOB5Extra},
                { DMS.PaperKind.A2, PageMediaSizeName.ISOA2},
                { DMS.PaperKind.A3Transverse, PageMediaSizeName.Unknown},
                { DMS.PaperKind.A3ExtraTransverse, PageMediaSizeName.Unknown},
                { DMS.PaperKind.JapaneseDoublePostcard, PageMediaSizeName.JapanDoubleHagakiPostcard},
                { DMS.PaperKind.A6, PageMediaSizeName.ISOA6},
                { DMS.PaperKind.JapaneseEnvelopeKakuNumber2, PageMediaSizeName.JapanKaku2Envelope},
                { DMS.PaperKind.JapaneseEnvelopeKakuNumber3, PageMediaSizeName.JapanKaku3Envelope},
                { DMS.PaperKind.JapaneseEnvelopeChouNumber3, PageMediaSizeName.JapanChou3Envelope},
                { DMS.PaperKind.JapaneseEnvelopeChouNumber4, PageMediaSizeName.JapanChou4Envelope},
                { DMS.PaperKind.LetterRotated, PageMediaSizeName.NorthAmericaLetterRotated},
                { DMS.PaperKind.A3Rotated, PageMediaSizeName.ISOA3Rotated},
                { DMS.PaperKind.A4Rotated, PageMediaSizeName.ISOA4Rotated},
                { DMS.PaperKind.A5Rotated, PageMediaSizeName.ISOA5Rotated},
                { DMS.PaperKind.B4JisRotated, PageMediaSizeName.JISB4Rotated},
                { DMS.PaperKind.B5JisRotated, PageMediaSizeName.JISB5Rotated},
                { DMS.PaperKind.JapanesePostcardRotated, PageMediaSizeName.JapanHagakiPostcardRotated},
                { DMS.PaperKind.JapaneseDoublePostcardRotated, PageMediaSizeName.JapanDoubleHagakiPostcardRotated},
                { DMS.PaperKind.A6Rotated, PageMediaSizeName.ISOA6Rotated},
                { DMS.PaperKind.JapaneseEnvelopeKakuNumber2Rotated, PageMediaSizeName.JapanKaku2EnvelopeRotated},
                { DMS.PaperKind.JapaneseEnvelopeKakuNumber3Rotated, PageMediaSizeName.JapanKaku3EnvelopeRotated},
                { DMS.PaperKind.JapaneseEnvelopeChouNumber3Rotated, PageMediaSizeName.JapanChou3EnvelopeRotated},
                { DMS.PaperKind.JapaneseEnvelopeChouNumber4Rotated, PageMediaSizeName.JapanChou4EnvelopeRotated},
                { DMS.PaperKind.B6Jis, PageMediaSizeName.JISB6},
                { DMS.PaperKind.B6JisRotated, PageMediaSizeName.JISB6Rotated},
                { DMS.PaperKind.Standard12x11, PageMediaSizeName.Unknown},
                { DMS.PaperKind.JapaneseEnvelopeYouNumber4, PageMediaSizeName.JapanYou4Envelope},
                { DMS.PaperKind.JapaneseEnvelopeYouNumber4Rotated, PageMediaSizeName.JapanYou4EnvelopeRotated},
                { DMS.PaperKind.Prc16K, PageMediaSizeName.PRC16K},
                { DMS.PaperKind.Prc32K, PageMediaSizeName.PRC32K},
                { DMS.PaperKind.Prc32KBig, PageMediaSizeName.PRC32KBig},
                { DMS.PaperKind.PrcEnvelopeNumber1, PageMediaSizeName.PRC1Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber2, PageMediaSizeName.PRC2Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber3, PageMediaSizeName.PRC3Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber4, PageMediaSizeName.PRC4Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber5, PageMediaSizeName.PRC5Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber6, PageMediaSizeName.PRC6Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber7, PageMediaSizeName.PRC7Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber8, PageMediaSizeName.PRC8Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber9, PageMediaSizeName.PRC9Envelope},
                { DMS.PaperKind.PrcEnvelopeNumber10, PageMediaSizeName.PRC10Envelope},
                { DMS.PaperKind.Prc16KRotated, PageMediaSizeName.PRC16KRotated},
                { DMS.PaperKind.Prc32KRotated, PageMediaSizeName.PRC32KRotated},
                { DMS.PaperKind.Prc32KBigRotated, PageMediaSizeName.Unknown},
                { DMS.PaperKind.PrcEnvelopeNumber1Rotated, PageMediaSizeName.PRC1EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber2Rotated, PageMediaSizeName.PRC2EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber3Rotated, PageMediaSizeName.PRC3EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber4Rotated, PageMediaSizeName.PRC4EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber5Rotated, PageMediaSizeName.PRC5EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber6Rotated, PageMediaSizeName.PRC6EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber7Rotated, PageMediaSizeName.PRC7EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber8Rotated, PageMediaSizeName.PRC8EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber9Rotated, PageMediaSizeName.PRC9EnvelopeRotated},
                { DMS.PaperKind.PrcEnvelopeNumber10Rotated, PageMediaSizeName.PRC10EnvelopeRotated} };
        }
        /// <summary>
        /// This attribute applies to ToPageMediaSizeName; the #endregion between them does not
        /// affect that. The method is a single dictionary lookup with no side effects.
        /// </summary>
        [SecuritySafeCritical]
        #endregion
        public static PageMediaSizeName ToPageMediaSizeName(this DMS.PaperKind kind) {
            // Unknown is supplied as the fallback, so kinds missing from the table, such as kinds
            // added to the enum later, still return a name the ticket code can search for rather
            // than throwing.
            return PaperKindPageMediaSizeMapping.GetValueOrDefault(kind, PageMediaSizeName.Unknown);
        }
    }
}
