#!/bin/sh
# Stand-in for a label printer: the CUPS queue PDF on cups-pdf, whose printed labels land as
# PDF files in $HOME/PDF. Starts cupsd when it is not running, then adds the queue as the default.
set -e
running() { lpstat -r | grep -q "^scheduler is running"; }
running || cupsd
for i in $(seq 30); do running && break; sleep 1; done
lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
