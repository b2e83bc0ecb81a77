-- Sample channels for the SQL Server stand-in.
INSERT INTO solrorel.ScreenMessage VALUES ('Welcome to OnlineTV: choose a channel on the left.');
INSERT INTO solrorel.tvcountries VALUES
  ('Beta First', 'mms://beta.example/first', 'Betania', 'on', 'Media Player'),
  ('Beta Flash', 'http://beta.example/live.swf', 'Betania', 'on', 'Flash'),
  ('Beta Closed', 'mms://beta.example/closed', 'Betania', 'off', 'Media Player'),
  ('Alpha F', 'mms://alpha.example/f', 'Alphaland', 'on', 'Media Player'),
  ('Alpha E', 'mms://alpha.example/e', 'Alphaland', 'on', 'Media Player'),
  ('Alpha D', 'mms://alpha.example/d', 'Alphaland', 'on', 'Media Player'),
  ('Alpha C', 'mms://alpha.example/c', 'Alphaland', 'on', 'Media Player'),
  ('Alpha B', 'mms://alpha.example/b', 'Alphaland', 'on', 'Media Player'),
  ('Alpha A', 'mms://alpha.example/a', 'Alphaland', 'on', 'Media Player');
INSERT INTO solrorel.TVS VALUES
  ('News 24', 'mms://news.example/24', 'NEWSCHANNEL', '', 'ON', 'Media Player'),
  ('Daily News', 'http://news.example/daily.asx', 'NewsChannel', '', 'on', 'Media Player'),
  ('Old News', 'http://news.example/old.asx', 'NEWSCHANNEL', '', 'off', 'Media Player'),
  ('Kids Corner', 'http://kids.example/corner.asx', 'kids', '', 'on', 'Media Player'),
  ('Music Box', '<iframe src="http://music.example/box" width="640" height="480"></iframe>', 'music', '', 'on', 'Media Player'),
  ('Social Live', 'http://social.example/live.asx', '', 'justinsocial', 'on', 'Media Player'),
  ('Sports Two', 'mms://sports.example/two', 'SPORTS', '', 'on', 'Media Player'),
  ('Sports One', 'mms://sports.example/one', 'SPORTS', '', 'on', 'Media Player'),
  ('Movie Classics', 'http://movies.example/classics.asx', 'Movies', 'Movies', 'on', 'Media Player'),
  ('Movie Gone', 'mms://movies.example/gone', '', 'Movies', 'off', 'Media Player'),
  ('Movie Night', 'mms://movies.example/night', '', 'MOVIESJUSTIN', 'on', 'Media Player');
INSERT INTO solrorel.STATIONS VALUES
  ('Radio Beta', 'http://radio.example/beta.mp3', 'Betania', 'on', 'Media Player'),
  ('Radio Alpha', 'http://radio.example/alpha.mp3', 'Alphaland', 'on', 'Media Player');
