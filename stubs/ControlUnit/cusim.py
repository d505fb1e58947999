#!/usr/bin/env python3
"""Stand-in for the track control unit (a device): a simulator on a pseudo-terminal.

Usage: cusim.py PORT_PATH [SCENARIO]
PORT_PATH becomes a link to the pty; type it as the port in FenvaNex. The program must run with
ptyshim.so preloaded (see README). Protocol, as FenvaNex's dati_cu.cs speaks it:
  [?]  -> version text          [d]  -> nothing (reset)
  [b]  -> the oldest due event, one per poll, else nothing:
          a light state '0'..'7', a false start 'a'..'h' (sensor 1..8), a pass '[<ms>s<sensor>]'
  any other command ([p], [v], [s], [Ns], [Nc], [N]<value>, [sl], ...) is logged on stdout.
The unit's clock (ms) starts at the first [b]. Events come from SCENARIO lines
'<ms> light <0-7>', '<ms> false <sensor>', '<ms> pass <sensor>' ('#' starts a comment), and from
lines typed on stdin without a time ('pass 1'), emitted at once.
"""
import os, pty, re, select, sys, time, tty

VERSION = "SIMCU 1.0"
COMMAND = re.compile(r"\[[^\]]*\][^\[]*")


def parse(line):
    kind, value = line.split()
    value = int(value)
    if kind == "light":
        return lambda ms: str(value)
    if kind == "false":
        return lambda ms: "abcdefgh"[value - 1]
    if kind == "pass":
        return lambda ms: "[%ds%d]" % (ms, value)
    raise ValueError(line)


def main():
    link = sys.argv[1]
    scheduled = []
    if len(sys.argv) > 2:
        for line in open(sys.argv[2]):
            line = line.split("#")[0].strip()
            if line:
                ms, rest = line.split(None, 1)
                scheduled.append((int(ms), parse(rest)))
    scheduled.sort(key=lambda event: event[0])
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    print("control unit on", link, flush=True)
    start = None
    now = lambda: int((time.monotonic() - start) * 1000) if start is not None else 0
    due = []
    inputs = [master, sys.stdin]
    try:
        while True:
            ready, _, _ = select.select(inputs, [], [], 0.01)
            if sys.stdin in ready:
                line = sys.stdin.readline()
                if not line:
                    inputs.remove(sys.stdin)
                elif line.strip():
                    due.append((now(), parse(line.strip())))
            if master not in ready:
                continue
            for command in COMMAND.findall(os.read(master, 4096).decode("ascii", "replace")):
                if command == "[?]":
                    os.write(master, VERSION.encode())
                elif command == "[b]":
                    if start is None:
                        start = time.monotonic()
                    while scheduled and scheduled[0][0] <= now():
                        due.append(scheduled.pop(0))
                    if due:
                        ms, event = due.pop(0)
                        os.write(master, event(ms).encode())
                elif command != "[d]":
                    print("%d %s" % (now(), command), flush=True)
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
