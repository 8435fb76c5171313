#!/usr/bin/env python3
# Stand-in for the robot's controller board, on the far end of a pseudo-terminal.
# Usage: board.py LINK IMAGE [SPLIT]
#   LINK  path where the serial end of the pseudo-terminal is linked (e.g. COM1)
#   IMAGE file that receives the firmware pages written through the boot loader
#   SPLIT seconds between the two pieces ("wait", "Command") of the answer to 0x55, as on a slow line
# After power-on (its start) it is in its boot loader: 0x55 answers "waitCommand", 0xa7 "update",
# 0x77 "startUpdate" and then reads one page (3 x 0x200 bytes) and answers "done\n"; 0xee writes
# the pages received since "update" to IMAGE, answers "endUpdate" and starts the shell.
# Any other byte starts the shell, which gets that byte. The shell echoes what it is sent,
# answers a backspace with "\b \b" and CR with "\r\n", and on a line "RESET" answers "reboot"
# and goes back to the boot loader.
import os
import pty
import signal
import sys
import time
import tty

PAGE_SIZE = 3 * 0x200


def main(link, image, split=0.0):
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))

    mode, pages, page, line = "boot", [], b"", b""
    try:
        while True:
            out = b""
            for c in os.read(master, 4096):
                if mode == "page":
                    page += bytes([c])
                    if len(page) == PAGE_SIZE:
                        pages.append(page)
                        out += b"done\n"
                        mode = "boot"
                    continue
                if mode == "boot":
                    if c == 0x55:
                        out += b"wait"
                        if split:
                            os.write(master, out)
                            out = b""
                            time.sleep(split)
                        out += b"Command"
                    elif c == 0xA7:
                        pages = []
                        out += b"update"
                    elif c == 0x77:
                        page = b""
                        out += b"startUpdate"
                        mode = "page"
                    elif c == 0xEE:
                        with open(image, "wb") as f:
                            f.write(b"".join(pages))
                        out += b"endUpdate"
                        mode, line = "shell", b""
                    else:
                        mode, line = "shell", b""
                    if mode != "shell" or c == 0xEE:
                        continue
                if c == 0x08:
                    out += b"\b \b"
                    line = line[:-1]
                elif c == 0x0D:
                    out += b"\r\n"
                elif c == 0x0A:
                    out += b"\n"
                    if line == b"RESET":
                        out += b"reboot"
                        mode = "boot"
                    line = b""
                else:
                    out += bytes([c])
                    line += bytes([c])
            os.write(master, out)
    finally:
        os.remove(link)


if __name__ == "__main__":
    main(sys.argv[1], sys.argv[2], *map(float, sys.argv[3:]))
