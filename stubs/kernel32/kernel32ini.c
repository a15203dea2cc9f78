/*
 * KERNEL32.DLL の INI ファイル関数の代わり (Windows 以外で clsInifile をそのまま動かすため)
 *   GetPrivateProfileString    … [セクション] のキーの値を読む。キーやセクションが無ければ既定値。戻り値は長さ
 *   WritePrivateProfileStringA … キーの値を書き換える / セクションにキーを足す / セクションとファイルを作る。
 *                                 成功で 1、失敗で 0
 * GeoMapLib.dll.config の dllmap (os="!windows") が KERNEL32.DLL を libkernel32ini.so に向ける。
 * Mono は Ansi 文字列を UTF-8 で渡すので、ファイルはバイト列 (UTF-8) のまま読み書きする。
 * Windows と同じく、セクション名とキー名は大文字小文字を区別せず、値の前後の空白と囲みの引用符は除く。
 * 一覧の読み出しと削除 (セクション名・キー名・値が NULL) は扱わない。
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* 探した結果 (text の中の位置): セクションの頭は secBeg、secLast は空行を除いた最後の行の次、
   キーの行は [keyBeg, keyEnd)、その値は val から valLen バイト。無いものは -1 */
typedef struct {
	long secBeg, secLast, keyBeg, keyEnd;
	const char *val;
	size_t valLen;
} stFound;

/* ファイル全体を読む (最後に '\0' を付ける)。開けなければ NULL */
static char *load(const char *path, size_t *len)
{
	FILE *fp = fopen(path, "rb");
	char *text;
	long n;
	if (fp == NULL) return NULL;
	fseek(fp, 0, SEEK_END);
	n = ftell(fp);
	fseek(fp, 0, SEEK_SET);
	text = malloc(n < 0 ? 1 : n + 1);
	if (text != NULL && n >= 0 && fread(text, 1, n, fp) == (size_t)n) {
		text[n] = '\0';
		*len = n;
	}
	else {
		free(text);
		text = NULL;
	}
	fclose(fp);
	return text;
}

/* [*b, *e) の前後の空白を除く */
static void trim(const char **b, const char **e)
{
	while (*b < *e && (**b == ' ' || **b == '\t' || **b == '\r')) (*b)++;
	while (*e > *b && ((*e)[-1] == ' ' || (*e)[-1] == '\t' || (*e)[-1] == '\r')) (*e)--;
}

/* [b, e) が name と同じか (大文字小文字を区別しない) */
static int same(const char *b, const char *e, const char *name)
{
	return (size_t)(e - b) == strlen(name) && strncasecmp(b, name, e - b) == 0;
}

/* 最初の [section] とその中の最初の key を探す */
static void find(const char *text, size_t len, const char *section, const char *key, stFound *f)
{
	const char *p = text, *end = text + len;
	int inSec = 0;
	f->secBeg = f->secLast = f->keyBeg = f->keyEnd = -1;
	if (len >= 3 && memcmp(p, "\xEF\xBB\xBF", 3) == 0) p += 3;	/* UTF-8 の BOM は飛ばす */
	while (p < end) {
		const char *nl = memchr(p, '\n', end - p);
		const char *next = nl ? nl + 1 : end;
		const char *b = p, *e = nl ? nl : end, *eq;
		trim(&b, &e);
		if (b < e && *b == '[') {
			const char *nb = b + 1, *ne = memchr(b, ']', e - b);
			if (ne == NULL) ne = e;
			trim(&nb, &ne);
			inSec = f->secBeg < 0 && same(nb, ne, section);
			if (inSec) f->secBeg = p - text, f->secLast = next - text;
		}
		else if (inSec && b < e) {
			f->secLast = next - text;
			eq = memchr(b, '=', e - b);
			if (eq != NULL && f->keyBeg < 0) {
				const char *kb = b, *ke = eq, *vb = eq + 1, *ve = e;
				trim(&kb, &ke);
				trim(&vb, &ve);
				if (same(kb, ke, key)) {
					if (ve - vb >= 2 && (*vb == '"' || *vb == '\'') && ve[-1] == *vb) vb++, ve--;
					f->keyBeg = p - text;
					f->keyEnd = next - text;
					f->val = vb;
					f->valLen = ve - vb;
				}
			}
		}
		p = next;
	}
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
	char *buf, unsigned int size, const char *path)
{
	const char *v = def ? def : "";
	size_t len = 0, n;
	char *text = NULL;
	stFound f;
	if (buf == NULL || size == 0) return 0;
	n = strlen(v);
	while (n > 0 && v[n - 1] == ' ') n--;	/* 既定値の末尾の空白は除く */
	if (section == NULL || key == NULL) n = 0;
	else if (path != NULL && (text = load(path, &len)) != NULL) {
		find(text, len, section, key, &f);
		if (f.keyBeg >= 0) v = f.val, n = f.valLen;
	}
	if (n > size - 1) {	/* 入りきらなければ切り詰める (UTF-8 の文字の途中では切らない) */
		n = size - 1;
		while (n > 0 && ((unsigned char)v[n] & 0xC0) == 0x80) n--;
	}
	memcpy(buf, v, n);
	buf[n] = '\0';
	free(text);
	return (unsigned int)n;
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *path)
{
	size_t len = 0;
	char *text, *add;
	const char *lf, *nl;
	long at, cut;
	stFound f;
	FILE *fp;
	int ok;
	if (section == NULL || key == NULL || value == NULL || path == NULL) return 0;
	if ((text = load(path, &len)) == NULL) text = calloc(1, 1);
	add = malloc(strlen(section) + strlen(key) + strlen(value) + 16);
	if (text == NULL || add == NULL) {
		free(text);
		free(add);
		return 0;
	}
	/* 改行はファイルに合わせる (新しいファイルは Windows と同じ CR LF) */
	lf = memchr(text, '\n', len);
	nl = (lf == NULL || (lf > text && lf[-1] == '\r')) ? "\r\n" : "\n";
	find(text, len, section, key, &f);

	/* text の [at, cut) を add で置き換える */
	add[0] = '\0';
	at = cut = len;
	if (f.keyBeg >= 0) {	/* キーを書き換える */
		at = f.keyBeg, cut = f.keyEnd;
		sprintf(add, "%s=%s%s", key, value, nl);
	}
	else if (f.secBeg >= 0) {	/* セクションの最後にキーを足す */
		at = cut = f.secLast;
		sprintf(add, "%s%s=%s%s", text[at - 1] == '\n' ? "" : nl, key, value, nl);
	}
	else {	/* ファイルの最後にセクションを作る */
		sprintf(add, "%s[%s]%s%s=%s%s", len == 0 || text[len - 1] == '\n' ? "" : nl, section, nl, key, value, nl);
	}

	if ((ok = (fp = fopen(path, "wb")) != NULL)) {
		ok = fwrite(text, 1, at, fp) == (size_t)at
			&& fwrite(add, 1, strlen(add), fp) == strlen(add)
			&& fwrite(text + cut, 1, len - cut, fp) == len - cut;
		ok = fclose(fp) == 0 && ok;
	}
	free(text);
	free(add);
	return ok;
}
