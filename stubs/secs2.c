/*
 * secs2.c - STAND-IN for the engine maker's dshdr2.dll (SECS-II items in a DSHMSG's buffer).
 * NOT the real driver: the items are written and read as SEMI E5 puts them on the wire
 * (format byte = icode << 2 | count of length bytes, big-endian length and data), so that a
 * DSHMSG buffer is the text of the HSMS data message as sent or received.
 *
 *   D_InitItemPut(msg)                 msg.length is the size of msg.buffer; writing starts at 0
 *   D_PutItem(msg, icode, data, n)     appends an item of n elements (a list: n = its element
 *                                      count, data unused); msg.length = bytes written so far
 *   D_InitItemGet(msg)                 reading starts at 0; msg.next = icode of the first item
 *   D_GetItem(msg, icode, data, n)     the next item must be of icode (else EI_TYPE_ERR);
 *                                      copies at most n elements to data (host byte order,
 *                                      an ASCII/JIS-8 text gets a '\0' when there is room),
 *                                      returns the elements copied (a list: its element count);
 *                                      msg.next = icode of the item after it, ICODE_END at the end
 *   D_GetItemSize(msg, icode, max)     elements of the next item (at most max), not consumed
 *   D_GetItemCodeSize(icode)           bytes of one element of icode
 */
#include <string.h>
#include "engstub.h"

int secs2_elem_size(int icode)
{
	switch (icode) {
	case ICODE_L:
		return 0;
	case ICODE_B: case ICODE_BOOLEAN: case ICODE_A: case ICODE_J: case ICODE_I1: case ICODE_U1:
		return 1;
	case ICODE_I2: case ICODE_U2:
		return 2;
	case ICODE_I4: case ICODE_U4: case ICODE_F4:
		return 4;
	case ICODE_I8: case ICODE_U8: case ICODE_F8:
		return 8;
	}
	return -1;
}

/* item header at pos: icode, header bytes, length field (bytes, or elements of a list) */
int secs2_peek(const DSHMSG *m, int pos, int *icode, int *hdr, int *len)
{
	const uint8_t *p;
	int nlb, i, l = 0;

	if (m->buffer == NULL || pos >= m->length)
		return EI_ITEM_POS_ERR;
	p = m->buffer + pos;
	nlb = p[0] & 3;
	*icode = p[0] >> 2;
	if (nlb == 0 || secs2_elem_size(*icode) < 0 || pos + 1 + nlb > m->length)
		return EI_MSG_FORMAT_ERR;
	for (i = 1; i <= nlb; i++)
		l = (l << 8) | p[i];
	*hdr = 1 + nlb;
	*len = l;
	if (*icode != ICODE_L && (pos + *hdr + l > m->length || l % secs2_elem_size(*icode) != 0))
		return EI_MSG_FORMAT_ERR;
	return EI_NORMAL;
}

void secs2_set_next(DSHMSG *m)
{
	int icode, hdr, len;
	int r = secs2_peek(m, m->txtp, &icode, &hdr, &len);

	if (r == EI_ITEM_POS_ERR)
		m->next = ICODE_END;
	else if (r < 0)
		m->next = r;
	else
		m->next = icode;
}

int D_InitItemPut(DSHMSG *m)
{
	m->txtc = m->length;
	m->txtp = 0;
	m->length = 0;
	m->error = 0;
	m->next = ICODE_END;
	return EI_NORMAL;
}

int D_PutItem(DSHMSG *m, int icode, const void *data, int size)
{
	int es = secs2_elem_size(icode);
	int len, nlb, i, j;
	uint8_t *p;

	if (es < 0)
		return m->error = EI_TYPE_ERR;
	if (size < 0 || (es > 0 && size > 0 && data == NULL))
		return m->error = EI_DATA_ITEM_ERR;
	len = (icode == ICODE_L) ? size : size * es;
	if (len > 0xFFFFFF)
		return m->error = EI_MSG_SIZE_ERR;
	nlb = len > 0xFFFF ? 3 : len > 0xFF ? 2 : 1;
	if (m->buffer == NULL || m->txtp + 1 + nlb + (icode == ICODE_L ? 0 : len) > m->txtc)
		return m->error = EI_MSG_SIZE_ERR;
	p = m->buffer + m->txtp;
	*p++ = (uint8_t)(icode << 2 | nlb);
	for (i = nlb - 1; i >= 0; i--)
		*p++ = (uint8_t)(len >> (8 * i));
	if (icode != ICODE_L) {
		const uint8_t *s = data;
		for (i = 0; i < size; i++)		/* big-endian on the wire */
			for (j = 0; j < es; j++)
				p[i * es + j] = s[i * es + es - 1 - j];
		p += len;
	}
	m->txtp = (int)(p - m->buffer);
	m->length = m->txtp;
	return EI_NORMAL;
}

int D_InitItemGet(DSHMSG *m)
{
	m->txtp = 0;
	m->error = 0;
	secs2_set_next(m);
	return m->next < 0 ? m->next : EI_NORMAL;
}

int D_GetItem(DSHMSG *m, int icode, void *data, int size)
{
	int ic, hdr, len, es, count, n, i, j;
	const uint8_t *s;
	uint8_t *d = data;
	int r = secs2_peek(m, m->txtp, &ic, &hdr, &len);

	if (r < 0)
		return m->error = r;
	if (ic != icode)
		return m->error = EI_TYPE_ERR;
	if (ic == ICODE_L) {
		m->txtp += hdr;
		secs2_set_next(m);
		return len;
	}
	es = secs2_elem_size(ic);
	count = len / es;
	n = size < 0 ? 0 : (count < size ? count : size);
	s = m->buffer + m->txtp + hdr;
	if (d != NULL) {
		for (i = 0; i < n; i++)
			for (j = 0; j < es; j++)
				d[i * es + j] = s[i * es + es - 1 - j];
		if ((ic == ICODE_A || ic == ICODE_J) && n < size)
			d[n] = 0;
	}
	m->txtp += hdr + len;
	secs2_set_next(m);
	return n;
}

int D_GetItemSize(DSHMSG *m, int icode, int maxcount)
{
	int ic, hdr, len, count;
	int r = secs2_peek(m, m->txtp, &ic, &hdr, &len);

	if (r < 0)
		return r;
	if (ic != icode)
		return EI_TYPE_ERR;
	count = ic == ICODE_L ? len : len / secs2_elem_size(ic);
	return count < maxcount ? count : maxcount;
}

int D_GetItemCodeSize(int icode)
{
	int es = secs2_elem_size(icode);

	return es < 0 ? EI_TYPE_ERR : es;
}
