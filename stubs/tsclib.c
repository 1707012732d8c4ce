/* Stand-in for TSCLIB.dll, the TSC label printer's driver, and for the printer, which this machine lacks.
   openport opens the file named as the printer; each call after it writes its command there, one a line. */
#include <iconv.h>
#include <stdio.h>
#include <string.h>

static FILE *port;

int openport(const char *printername)
{
  port = fopen(printername, "w");
  return port != NULL;
}

int setup(const char *width, const char *height, const char *speed, const char *density,
          const char *sensor, const char *vertical, const char *offset)
{
  fprintf(port, "SIZE %s mm, %s mm\nSPEED %s\nDENSITY %s\n%s %s mm, %s mm\n", width, height, speed, density,
          strcmp(sensor, "0") == 0 ? "GAP" : "BLINE", vertical, offset);
  return 1;
}

int clearbuffer(void)
{
  fputs("CLS\n", port);
  return 1;
}

int sendcommand(const char *printercommand)
{
  fprintf(port, "%s\n", printercommand);
  return 1;
}

/* content is UTF-16LE text, read up to its first 0x0000 unit and written as UTF-8. */
int windowsfontUnicode(int x, int y, int fontheight, int rotation, int fontstyle, int fontunderline,
                       const char *szFaceName, const unsigned char *content)
{
  size_t inleft = 0;
  while (content[inleft] || content[inleft + 1])
    inleft += 2;
  char text[2 * inleft + 1], *in = (char *)content, *out = text;
  size_t outleft = 2 * inleft;
  iconv_t utf16to8 = iconv_open("UTF-8", "UTF-16LE");
  iconv(utf16to8, &in, &inleft, &out, &outleft);
  iconv_close(utf16to8);
  *out = '\0';
  fprintf(port, "WINDOWSFONT %d,%d,%d,%d,%d,%d,\"%s\",\"%s\"\n", x, y, fontheight, rotation, fontstyle,
          fontunderline, szFaceName, text);
  return 1;
}

int printlabel(const char *set, const char *copy)
{
  fprintf(port, "PRINT %s,%s\n", set, copy);
  return 1;
}

int closeport(void)
{
  return fclose(port) == 0;
}
