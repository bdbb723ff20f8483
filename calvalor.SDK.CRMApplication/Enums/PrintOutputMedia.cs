using Calvalor.Scripting.SDKCore;
using Calvalor.Scripting.SDKCore.Enums;
using System;

namespace calvalor.SDK.CRMApplication.Enums;

/// <summary>
/// Sets the output type.
/// </summary>
/// <seealso href="https://crm12.combit.net/contacts/api/com_combit_CRM12__C_Report_Interfaces.html#aafd37d184240c7b17bf7a912bcee7e40" />
[SDKEnumClass]
public class PrintOutputMedia : EnumStringBase
{
    /// <summary>
    /// Every medium here uses the same string for key and name. GetFromKey matches on the key only.
    /// </summary>
    public PrintOutputMedia(string key, string name) : base(key, name)
    {
    }

    /// <summary>
    /// Turns a key string back into the shared static instance, so callers can compare the result
    /// with the properties by reference. Every static property needs its own case here. Without
    /// one, that key cannot be resolved and throws.
    /// </summary>
    internal static PrintOutputMedia GetFromKey(string key)
    {
        // Matching is exact and case-sensitive. "pdf", a padded "PDF " or a null key all fall
        // through to ArgumentOutOfRangeException. Crop variants are separate keys, so
        // "PICTURE_PNG_CROP" never resolves to PICTURE_PNG, and "PICTURE_MULTITIFF" is distinct
        // from "PICTURE_TIFF". Likewise "TXT_LAYOUT" and "TXT" are different media.
        return key switch
        {
            "PRN" => PrintOutputMedia.PRN,
            "PRV" => PrintOutputMedia.PRV,
            "PDF" => PrintOutputMedia.PDF,
            "XHTML" => PrintOutputMedia.XHTML,
            "MHTML" => PrintOutputMedia.MHTML,
            "XLS" => PrintOutputMedia.XLS,
            "DOCX" => PrintOutputMedia.DOCX,
            "RTF" => PrintOutputMedia.RTF,
            "XPS" => PrintOutputMedia.XPS,
            "PICTURE_MULTITIFF" => PrintOutputMedia.PICTURE_MULTITIFF,
            "PICTURE_TIFF" => PrintOutputMedia.PICTURE_TIFF,
            "PICTURE_PNG" => PrintOutputMedia.PICTURE_PNG,
            "PICTURE_PNG_CROP" => PrintOutputMedia.PICTURE_PNG_CROP,
            "PICTURE_JPEG" => PrintOutputMedia.PICTURE_JPEG,
            "PICTURE_JPEG_CROP" => PrintOutputMedia.PICTURE_JPEG_CROP,
            "PICTURE_BMP" => PrintOutputMedia.PICTURE_BMP,
            "PICTURE_EMF" => PrintOutputMedia.PICTURE_EMF,
            "PICTURE_EMF_CROP" => PrintOutputMedia.PICTURE_EMF_CROP,
            "FILE" => PrintOutputMedia.FILE,
            "HTML" => PrintOutputMedia.HTML,
            "JQM" => PrintOutputMedia.JQM,
            "TTY" => PrintOutputMedia.TTY,
            "PPTX" => PrintOutputMedia.PPTX,
            "SVG" => PrintOutputMedia.SVG,
            "TXT" => PrintOutputMedia.TXT,
            "TXT_LAYOUT" => PrintOutputMedia.TXT_LAYOUT,
            "XML" => PrintOutputMedia.XML,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// PRN
    /// </summary>
    public static PrintOutputMedia PRN { get; } = new ("PRN", "PRN");

    /// <summary>
    /// PRV
    /// </summary>
    public static PrintOutputMedia PRV { get; } = new ("PRV", "PRV");

    /// <summary>
    /// PDF
    /// </summary>
    /// <remarks>
    /// [ADVANCED] PDFA1 support is only available on cRM activation (product option).  
    /// Note: On this option, the directory needs to be writable (for the color profile database).  
    /// [ADVANCED 3] encrypted PDFs support is only available on cRM activation (product option). We can however not guarantee that all PDFs can be encrypted. We will then create them unencrypted and log an error.  
    /// [ADVANCED 4] accessible PDFs support is only available on cRM activation (product option).
    /// </remarks>
    public static PrintOutputMedia PDF { get; } = new ("PDF", "PDF");

    /// <summary>
    /// XHTML
    /// </summary>
    /// <remarks>
    /// [INFO] The chart graphics are saved in "Produkte\combit List & Label 28\List_Temp\$$$.htm_files" instead of "...\LuL_Images"
    /// </remarks>
    public static PrintOutputMedia XHTML { get; } = new ("XHTML", "XHTML");

    /// <summary>
    /// MHTML (MIME Word Document)
    /// </summary>
    /// <remarks>
    /// - [INFO] The chart graphics are saved in "Produkte\combit List & Label 28\List_Temp\$$$.htm_files" instead of "...\LuL_Images"<br/>
    /// - [ADVANCED] This output format is only supported from MS Office 2003
    /// </remarks>
    public static PrintOutputMedia MHTML { get; } = new ("MHTML", "MHTML");

    /// <summary>
    /// XLS (MS Excel)
    /// </summary>
    public static PrintOutputMedia XLS { get; } = new ("XLS", "XLS");

    /// <summary>
    /// DOCX (MS Word Document)
    /// </summary>
    public static PrintOutputMedia DOCX { get; } = new ("DOCX", "DOCX");

    /// <summary>
    /// RTF (RTF)
    /// </summary>
    public static PrintOutputMedia RTF { get; } = new ("RTF", "RTF");

    /// <summary>
    /// XPS (XPS)
    /// </summary>
    /// <remarks>
    /// [ADVANCED] XPS support on Windows XP requires the installation of the Microsoft Server 2003 Service Pack 1.
    /// </remarks>
    public static PrintOutputMedia XPS { get; } = new ("XPS", "XPS");

    /// <summary>
    /// PICTURE_MULTITIFF (MultiTIFF)
    /// </summary>
    public static PrintOutputMedia PICTURE_MULTITIFF { get; } = new ("PICTURE_MULTITIFF", "PICTURE_MULTITIFF");

    /// <summary>
    /// PICTURE_TIFF (TIFF)
    /// </summary>
    /// <remarks>
    /// ADVANCED] Color TIFF support is only available on cRM activation (product option).
    /// </remarks>
    public static PrintOutputMedia PICTURE_TIFF { get; } = new ("PICTURE_TIFF", "PICTURE_TIFF");

    /// <summary>
    /// PICTURE_PNG (PNG)
    /// </summary>
    /// <remarks>
    /// [ADVANCED] Color PNG support is only available on cRM activation (product option).
    /// </remarks>
    public static PrintOutputMedia PICTURE_PNG { get; } = new ("PICTURE_PNG", "PICTURE_PNG");

    /// <summary>
    /// PICTURE_PNG_CROP (PNG CROP)
    /// </summary>
    /// <remarks>
    /// [ADVANCED] Color PNG support is only available on cRM activation (product option).
    /// </remarks>
    public static PrintOutputMedia PICTURE_PNG_CROP { get; } = new ("PICTURE_PNG_CROP", "PICTURE_PNG_CROP");

    /// <summary>
    /// PICTURE_JPEG (JPEG)
    /// </summary>
    /// <remarks>
    /// [ADVANCED] Color JPEG support is only available on cRM activation (product option).
    /// </remarks>
    public static PrintOutputMedia PICTURE_JPEG { get; } = new ("PICTURE_JPEG", "PICTURE_JPEG");

    /// <summary>
    /// PICTURE_JPEG_CROP (JPEG CROP)
    /// </summary>
    /// <remarks>
    /// [ADVANCED] Color JPEG support is only available on cRM activation (product option).
    /// </remarks>
    public static PrintOutputMedia PICTURE_JPEG_CROP { get; } = new ("PICTURE_JPEG_CROP", "PICTURE_JPEG_CROP");

    /// <summary>
    /// PICTURE_BMP (BMP)
    /// </summary>
    public static PrintOutputMedia PICTURE_BMP { get; } = new ("PICTURE_BMP", "PICTURE_BMP");

    /// <summary>
    /// PICTURE_EMF (EMF)
    /// </summary>
    /// <remarks>
    /// This graphic format can only be used at a prevalent success.
    /// </remarks>
    public static PrintOutputMedia PICTURE_EMF { get; } = new ("PICTURE_EMF", "PICTURE_EMF");

    /// <summary>
    /// PICTURE_EMF_CROP (EMF CROP)
    /// </summary>
    /// <remarks>
    /// This graphic format can only be used at a prevalent success.
    /// </remarks>
    public static PrintOutputMedia PICTURE_EMF_CROP { get; } = new ("PICTURE_EMF_CROP", "PICTURE_EMF_CROP");

    /// <summary>
    /// FILE (FILE)
    /// </summary>
    /// <remarks>
    /// This option allows the hierarchical export of documents, csv-data, xml-data, charts and images in a directory structure. This can be used to generate HTML files for a website.<br/>
    /// [INFO] For details, refer to LlWriteFileExport.
    /// </remarks>
    public static PrintOutputMedia FILE { get; } = new ("FILE", "FILE");

    /// <summary>
    /// HTML (HTML)
    /// </summary>
    public static PrintOutputMedia HTML { get; } = new ("HTML", "HTML");

    /// <summary>
    /// JQM (JQM)
    /// </summary>
    public static PrintOutputMedia JQM { get; } = new ("JQM", "JQM");

    /// <summary>
    /// TTY (TTY)
    /// </summary>
    public static PrintOutputMedia TTY { get; } = new ("TTY", "TTY");

    /// <summary>
    /// PPTX (PPTX)
    /// </summary>
    /// <remarks>
    /// [ADVANCED] PPTX support is only available on cRM activation (product option).  
    /// [INFO] Only one shape is allowed per page. Other shapes are not exported. This limitation will be fixed with the next version.
    /// </remarks>
    public static PrintOutputMedia PPTX { get; } = new ("PPTX", "PPTX");

    /// <summary>
    /// SVG (SVG)
    /// </summary>
    public static PrintOutputMedia SVG { get; } = new ("SVG", "SVG");

    /// <summary>
    /// TXT (TXT)
    /// </summary>
    /// <remarks>
    /// Constant for text output with LlPrint and LlDefineOutput.
    /// [INFO] support is only available on cRM activation (product option).
    /// </remarks>
    public static PrintOutputMedia TXT { get; } = new ("TXT", "TXT");

    /// <summary>
    /// TXT_LAYOUT (TXT_LAYOUT)
    /// </summary>
    public static PrintOutputMedia TXT_LAYOUT { get; } = new ("TXT_LAYOUT", "TXT_LAYOUT");

    /// <summary>
    /// XML (XML)
    /// </summary>
    public static PrintOutputMedia XML { get; } = new ("XML", "XML");
}
