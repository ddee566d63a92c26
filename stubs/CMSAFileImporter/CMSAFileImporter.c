/*
 * Stand-in for CMSAFileImporter.dll, the reader of the legacy CMSA document format (.mln) that 009's
 * CMSANativeWrapper declares. The file layout is not among the sources, so this plain stand-in reads no file:
 * DeserializeDoc answers that the document can't be read, and opening a legacy document ends in the program's own
 * read error. Built for Mono on systems other than Windows.
 */
int DeserializeDoc(const char *filepath, void *outDocument)
{
    (void)filepath, (void)outDocument;
    return 0; /* FALSE */
}
